/*
 * Game entry as listed in the game list JSON; SGameBinary adds saved progress to it.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class SGameJSON
    {
        public int id;
        public string name;
        public string iconPath;
        public string color;
        public bool isUnlocked;
    }
}
