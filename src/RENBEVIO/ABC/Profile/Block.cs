/*
 * Block is the progress record for one game, kept in its own binary file. It comes either from
 * that file through Load or from a game-list JSON entry through LoadFromJSON. Both paths reload
 * the icon sprite, which is never serialized.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class Block : SGameBinary
    {
        public Block()
        {

        }
        
        public Block(string filename)
        {
            this.filename = filename;
        }

        public static bool Load(string filename, out Block g)
        {
            // filename is not serialized, so it is restored here from the path just read, and Save
            // then writes back to the same file.
            if (Load<Block>(filename, out g))
            {
                g.filename = filename;
                g.icon = Resources.Load<Sprite>(g.iconPath);
                return true;
            }
            g = null;
            return false;
        }

        public static bool LoadFromJSON(SGameJSON g, out Block t)
        {
            if (LoadFromJSON<Block>(g, out t))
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
                filename = Application.persistentDataPath + ProfileConstants.blockfile;
            }
            return Save<Block>(filename, this);
        }

        public override void ScoreUpdate(int correct, int incorrect)
        {
            // Integer division: 3 correct and 25 incorrect add 15 - 2 = 13, and fewer than 10
            // incorrect cost nothing.
            score += correct * 5 - incorrect / 10;
            if (!Save())
            {
                LogToGUI.Log("Failed to Blocks file");
            }
        }
    }
}
