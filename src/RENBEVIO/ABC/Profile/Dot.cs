/*
 * Dot holds saved progress for its game in a binary file. It is loaded from disk when the file is
 * present and otherwise seeded from a game-list JSON entry. Either way the icon sprite is reloaded
 * from Resources, because it is not stored.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class Dot : SGameBinary
    {
        public Dot()
        {

        }

        public Dot(string filename)
        {
            this.filename = filename;
        }

        public static bool Load(string filename, out Dot g)
        {
            if (Load<Dot>(filename, out g))
            {
                g.filename = filename;
                g.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            g = null;
            return false;
        }

        public static bool LoadFromJSON(SGameJSON g, out Dot t)
        {
            if (LoadFromJSON<Dot>(g, out t))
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
                // Records built by LoadFromJSON have no filename, so their first save picks the
                // default path and later saves reuse it.
                filename = Application.persistentDataPath + ProfileConstants.dotfile;
            }
            return Save<Dot>(filename, this);
        }

        public override void ScoreUpdate(int correct, int incorrect)
        {
            score += correct * 5 - incorrect / 10;
            // Same formula as SGameBinary: 2 correct and 4 incorrect add 10 - 0 = 10.
            Save();
        }
    }
}
