/*
 * Reads and writes whole objects with BinaryFormatter, one object or one array per file. Every
 * method catches any exception, logs it through LogToGUI and returns false instead of throwing.
 * Callers such as ProfileClass.Create and the game Load methods therefore treat a missing or
 * unreadable file as the signal to fall back to defaults.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    class BinaryUtils
    {
        /// <summary>
        /// A missing file, corrupt data or a stored type that does not cast to T all end in the
        /// catch, which leaves t as default(T), null for classes.
        /// </summary>
        public static bool Load<T>(string filepath, out T t)
        {
            try
            {
                using (Stream stream = File.Open(filepath, FileMode.Open))
                {
                    var bformatter = new BinaryFormatter();
                    t = (T)bformatter.Deserialize(stream);
                }
                return true;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("BinaryUtils. Error. Failed to load "+filepath+". Class "+typeof(T)+e.Message);
                t = default(T);
                return false;
            }
        }

        public static bool Save<T>(string filepath, T t)
        {
            try
            {
                // FileMode.Create replaces any existing file, so the previous contents are gone as
                // soon as the file opens.
                using (Stream stream = File.Open(filepath, FileMode.Create))
                {
                    var bformatter = new BinaryFormatter();
                    bformatter.Serialize(stream, t);
                }
                return true;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error. Failed to save " + filepath + ". " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Works like Save but for arrays, and also logs when it succeeds.
        /// </summary>
        public static bool SaveList<T>(string filepath, T[] t)
        {
            try
            {
                using (Stream stream = File.Open(filepath, FileMode.Create))
                {
                    var bformatter = new BinaryFormatter();
                    bformatter.Serialize(stream, t);
                }
                LogToGUI.Log("Saved file to "+filepath);
                return true;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error. Failed to save list to " + filepath +". "+e.Message);
                return false;
            }
        }

        public static bool LoadList<T>(string filepath, out T[] t)
        {
            try
            {

                using (Stream stream = File.Open(filepath, FileMode.Open))
                {
                    var bformatter = new BinaryFormatter();
                    // The cast needs the file to hold an array of exactly T, as SaveList writes it
                    // with the same element type; a mismatch is caught and returns false with t
                    // null.
                    t = (T[])bformatter.Deserialize(stream);
                }
                return true;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("BinaryUtils::LoadList::Error. Failed to read list from " + filepath + ". (" + typeof(T) + ". " + e.Message);
                t = null;
                return false;
            }
        }
    }
}
