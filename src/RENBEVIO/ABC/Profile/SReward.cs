/*
 * Serializable reward record with id, name, file name and unlocked flag, plus static helpers. The
 * helpers copy these fields between rewards and load or save lists of any SReward subtype through
 * JSONUtils and BinaryUtils. The sprite is excluded from serialization and has to be assigned
 * after loading.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace RENBEVIO.ABC.Profile
{
    [Serializable] public class SReward
    {
        public int id;
        public string name;
        public string fileName;
        public bool isUnlocked;
        [NonSerialized] public Sprite image;

        public static bool Copy<T>(SReward r, T t) where T : SReward
        {
            t.id = r.id;
            t.name = r.name;
            t.fileName = r.fileName;
            t.isUnlocked = r.isUnlocked;
            return true;
        }
        public void LoadSprite()
        {
        }
        public static bool LoadRewardListFromJSON<T>(string filename, out List<T> rewardlist) where T : SReward , new()
        {
            rewardlist = new List<T>();
            return JSONUtils.LoadList<T>(filename, ref rewardlist);
        }
        /// <summary>
        /// On success the loaded items are appended to the list passed in. On failure the caller's
        /// list is set to null, so callers must handle null.
        /// </summary>
        public static bool LoadRewardListFromBinary<T>(string filename, ref List<T> rewardlist) where T : SReward, new()
        {
            T[] itemarray;
            if (BinaryUtils.Load(filename, out itemarray))
            {
                rewardlist.AddRange(itemarray);
                return true;
            }
            rewardlist = null;
            return false;
        }
        public static bool SaveList<T>(string filename, List<T> rewardlist)
        {
            return BinaryUtils.SaveList<T>(filename, rewardlist.ToArray());
        }
    }
}
