/*
 * Base class for per-game progress records: it adds a per-day play time array and a score to the
 * game-list fields of SGameJSON. Each subclass overrides Save to pick its file and call PreSave,
 * which adds pending play time to today's slot. The protected Save<T> then writes the record with
 * BinaryUtils.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class SGameBinary : SGameJSON, IScore
    {
        public int[] time; //Time per day, 0 is for current day
        public int score;
        /// <summary>
        /// icon and filename are left out of the binary file and set again by each subclass's Load.
        /// </summary>
        [System.NonSerialized]
        public Sprite icon;
        [System.NonSerialized]
        public string filename;

        public SGameBinary()
        {
            time = new int[ProfileConstants.daysToTrack];
        }

        protected SGameBinary(SGameBinary g)
        {
            id = g.id;
            name = g.name;
            color = g.color;
            iconPath = g.iconPath;
            // Shares the time array with the source rather than copying it.
            time = g.time;
            score = g.score;
            isUnlocked = g.isUnlocked;
            //Dont put icons in binary classes
        }

        /// <summary>
        /// Sums slots 0 to 6; both week methods need time to be at least daysToTrack long, or
        /// indexing throws.
        /// </summary>
        public int GetThisWeekTime()
        {
            int thisWeek = 0;
            for (int i = 0; i < 7; i++)
            {
                thisWeek += time[i];
            }
            return thisWeek;
        }

        public int GetLastWeekTime()
        {
            int lastWeek = 0;
            for (int i = 7; i < ProfileConstants.daysToTrack; i++)
            {
                lastWeek += time[i];
            }
            return lastWeek;
        }

        /// <summary>
        /// Each call adds the current TimeUtils.instance.time to today's slot.
        /// </summary>
        protected virtual void PreSave()
        {
            // Update time
            time[0] += TimeUtils.instance.time;
        }

        /// <summary>
        /// Always returns true; it copies only the JSON fields, so the record starts with an empty
        /// time array and score 0.
        /// </summary>
        public static bool LoadFromJSON<T>(SGameJSON g, out T t) where T: SGameBinary, new()
        {
            t = new T();
            t.name = g.name;
            t.id = g.id;
            t.iconPath = g.iconPath;
            t.time = new int[ProfileConstants.daysToTrack];
            t.color = g.color;
            t.isUnlocked = g.isUnlocked;
            return true;
        }

        protected bool Save<T>(string filename, T g) where T : SGameBinary, new()
        {
            LogToGUI.Log("Saving file to "+filename);
            return BinaryUtils.Save<T>(filename, g);
        }

        public static bool Load<T>(string filename, out T game)
        {
            return BinaryUtils.Load<T>(filename, out game);
        }

        /// <summary>
        /// A base record has no file, so this returns false and the base ScoreUpdate logs a
        /// failure; every shown subclass overrides it.
        /// </summary>
        public virtual bool Save()
        {
            return false;
        }

        public virtual void ScoreUpdate(int correct, int incorrect)
        {
            score += correct * 5 - incorrect / 10;
            if (!Save())
            {
                LogToGUI.Log("Failed to save file");
            }
        }
    }
}
