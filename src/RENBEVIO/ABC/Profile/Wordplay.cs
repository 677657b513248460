/*
 * Wordplay stores saved progress for its game as one binary file, like the other SGameBinary
 * records. Load rereads the file and restores filename and icon, LoadFromJSON builds a fresh
 * record from a game-list entry, and ScoreUpdate saves after every change.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class Wordplay : SGameBinary
    {
        public Wordplay()
        {

        }

        public Wordplay(string filename)
        {
            this.filename = filename;
        }

        public static bool Load(string filename, out Wordplay g)
        {
            if (Load<Wordplay>(filename, out g))
            {
                g.filename = filename;
                // Resources.Load returns null when iconPath names no sprite, so icon may be null
                // even after a successful load.
                g.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            g = null;
            return false;
        }

        public static bool LoadFromJSON(SGameJSON g, out Wordplay t)
        {
            if (LoadFromJSON<Wordplay>(g, out t))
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
                filename = Application.persistentDataPath + ProfileConstants.wordplayfile;
            }
            return Save<Wordplay>(filename, this);
        }

        public override void ScoreUpdate(int correct, int incorrect)
        {
            // A failed write is only logged, and the new score stays in memory.
            score += correct * 5 - incorrect / 10;
            if (!Save())
            {
                LogToGUI.Log("Failed to save file");
            }
        }
    }
}
