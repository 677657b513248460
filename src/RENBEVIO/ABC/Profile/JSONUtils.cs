/*
 * Reads a JSON array of records through Unity's JsonUtility, which accepts only an object at the
 * top level. The file must therefore wrap the array in an object with a data field, matching
 * JSONList<T>.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    class JSONList<T>
    {
        public T[] data;
    }

    public class JSONUtils
    {
        public static bool LoadList<T>(string filename, ref List<T> list) where T : new()
        {
            try
            {
                string jsonString;
                WWW reader = new WWW(filename);
                // Blocks the calling thread until WWW has finished reading.
                while (!reader.isDone) { }

                if (!string.IsNullOrEmpty(reader.error))
                {
                    throw new System.IO.FileNotFoundException(reader.error);
                }
                jsonString = reader.text;
                JSONList<T> jsonList = JsonUtility.FromJson<JSONList<T>>(jsonString); ;
                // Appends to whatever the list already holds; a file without data makes AddRange
                // throw, which lands in the catch and sets the caller's list to null.
                list.AddRange(jsonList.data);

                return true;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error. Failed to read json file "+ filename+". "+ e.Message);
                list = null;
                return false;
            }
        }
    }

}
