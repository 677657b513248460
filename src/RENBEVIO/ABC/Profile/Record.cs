/*
 * Saves and loads one object as a binary file at path. RecordJSON keeps two forms: a public PUB
 * that callers use and a binary BIN that is written. Load fills PUB from the saved BIN when the
 * file exists, or else from the shipped JSON at jsonPath. Save copies PUB into BIN and writes it.
 * Failures are logged and returned as false, not thrown.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    public class Record<T> : IRecord where T : new()
    {
        public T container;
        public string path;

        public Record()
        {
            container = new T();
        }

        public Record(string filename):this()
        {
            // Chains to the parameterless constructor, so container exists before the path is set.
            path = filename;
        }

        public virtual bool Save()
        {
            try
            {
                // FileMode.Create replaces any earlier file, so each save writes the whole
                // container.
                using (Stream stream = File.Open(path, FileMode.Create))
                {
                    var bformatter = new BinaryFormatter();
                    bformatter.Serialize(stream, container);
                }
            }
            catch (System.Exception e)
            {

                LogToGUI.Log("Error. Failed to save file. " + e.Message);
                return false;
            }
            return true;
        }

        public virtual bool Load()
        {
            try
            {
                using (Stream stream = File.Open(path, FileMode.Open))
                {
                    var bformatter = new BinaryFormatter();
                    container = (T)bformatter.Deserialize(stream);
                }
            }
            catch (System.Exception e)
            {

                LogToGUI.Log("Error. Failed to load file. " + e.Message);
                return false;
            }
            return true;
        }
    }

    public class RecordJSON<PUB, JSN, BIN> : Record<BIN>, ILoadItem<JSN, BIN>
        where PUB : ILoadItem<JSN, BIN>, new()
        where JSN : new()
        where BIN : ILoadBinary<PUB>, new()
    {
        /// <summary>
        /// Hides the base container: base.container is the BIN that is written and read, and this
        /// one is the PUB that callers use.
        /// </summary>
        public new PUB container;
        public string jsonPath;

        public RecordJSON()
        {
            container = new PUB();
        }

        public RecordJSON(string path, string jsonPath): base(path)
        {
            container = new PUB();
            this.jsonPath = jsonPath;
        }

        public override bool Load()
        {
            //Return true if main record is found
            try
            {
                if (File.Exists(path))
                {
                    // A saved file that exists but fails to read returns false without falling
                    // back to the JSON list.
                    return base.Load() && FromBinary(base.container);
                }
                return FromJSON(LoadJSON());
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error. Failed to load progress. " + e.Message);
                return false;
            }
        }

        public override bool Save()
        {
            //Get data from container
            try
            {
                // Copies the public form into the binary one first, so the changes made to PUB are
                // what gets written.
                base.container.LoadBin(this.container);
                return base.Save();
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error. Failed to save game progress. " + e.Message);
                return false;
            }
        }

        public bool FromJSON(JSN j)
        {
            return container.FromJSON(j);
        }

        public bool FromBinary(BIN b)
        {
            return container.FromBinary(b);
        }
        
        JSN LoadJSON()
        {
            string jsonString;
            WWW reader = new WWW(jsonPath);
            // Waits until the read has finished, so LoadJSON returns only with the whole text.
            while (!reader.isDone) { }
            jsonString = reader.text;
            reader.Dispose();
            return JsonUtility.FromJson<JSN>(jsonString);
        }
    }
}
