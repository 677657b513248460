/*
 * Memory stores one game's progress record in its own binary file. Load restores it from disk,
 * LoadFromJSON seeds a fresh record from the game list, and Save adds pending play time before
 * writing.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class Memory : SGameBinary
    {
        public Memory()
        {

        }

        public Memory(string filename)
        {
            this.filename = filename;
        }

        public static bool Load(string filename, out Memory g)
        {
            if (Load<Memory>(filename, out g))
            {
                // filename and icon are NonSerialized in SGameBinary, so both come back empty from
                // the file and are set again here.
                g.filename = filename;
                g.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            g = null;
            return false;
        }

        public static bool LoadFromJSON(SGameJSON g, out Memory t)
        {
            if (LoadFromJSON<Memory>(g, out t))
            {
                t.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            return false;
        }

        public override bool Save()
        {
            // PreSave must come first, so the play time collected by TimeUtils is already in
            // time[0] when the object is written.
            PreSave();
            if(string.IsNullOrEmpty(filename))
            {
                filename = Application.persistentDataPath + ProfileConstants.memoryfile;
            }
            return Save<Memory>(filename, this);
        }

        public override void ScoreUpdate(int correct, int incorrect)
        {
            score += correct * 5 - incorrect / 10;
            Save();
        }
    }
}
