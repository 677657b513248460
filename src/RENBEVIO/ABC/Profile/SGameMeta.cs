/*
 * Serializable per-game metadata (coins, last game day, rounds until next reward) that saves and
 * loads itself through BinaryUtils under a given filename, returning success as a bool.
 */
using System;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [Serializable] public class SGameMeta
    {
        public int coins;
        public int lastGameDay;
        public int roundsForNextReward;

        public bool Save(string filename){
            return BinaryUtils.Save<SGameMeta>(filename, this);
        }

        public static bool Load(string filename, out SGameMeta meta){
            return BinaryUtils.Load<SGameMeta>(filename, out meta);
        }
    }
}
