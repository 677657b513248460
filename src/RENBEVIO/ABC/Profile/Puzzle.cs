/*
 * Puzzle is the saved progress record for one game, kept in a single binary file. Load reads it
 * back and restores the non-serialized filename and icon, LoadFromJSON seeds a fresh record, and
 * ScoreUpdate changes the score and saves at once. Unlike the other game records, a failed Load
 * here logs a message.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class Puzzle : SGameBinary
    {
        public Puzzle()
        {

        }

        public Puzzle(string filename)
        {
            this.filename = filename;
        }

        public static bool Load(string filename, out Puzzle g)
        {
            if (Load<Puzzle>(filename, out g))
            {
                g.filename = filename;
                g.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            LogToGUI.Log("Failed to load puzzle.");
            g = null;
            return false;
        }

        public static bool LoadFromJSON(SGameJSON g, out Puzzle t)
        {
            if (LoadFromJSON<Puzzle>(g, out t))
            {
                t.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            return false;
        }

        public override bool Save()
        {
            PreSave();
            if (string.IsNullOrEmpty(filename))
            {
                filename = Application.persistentDataPath + ProfileConstants.puzzlefile;
            }
            return Save<Puzzle>(filename, this);
        }

        public override void ScoreUpdate(int correct, int incorrect)
        {
            // Example: 4 correct and 15 incorrect add 20 - 1 = 19.
            score += correct * 5 - incorrect / 10;
            if (!Save())
            {
                LogToGUI.Log("Failed to save file");
            }
        }
    }
}
