/*
 * Names the profile's save files and resource folders and sets default numbers. File names start
 * with a slash and are appended to Application.persistentDataPath, or to
 * Application.streamingAssetsPath for gameJsonListFile, as ProfileManager does.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    internal static class ProfileConstants
    {
        /// <summary>
        /// PlayerPrefs key; when it is absent, this is a first launch.
        /// </summary>
        public static string firstTimeKey = "firsttime";

        public static string puzzlefile = "/puzzle.dat";
        public static string blockfile = "/block.dat";
        public static string wordplayfile = "/wordplay.dat";
        public static string triviafile = "/trivia.dat";
        public static string memoryfile = "/memory.dat";
        public static string dotfile = "/dot.dat";
        public static string gameJsonListFile = "/gamelist.json";
        /// <summary>
        /// Length of every SGameBinary.time array: indices 0 to 6 are this week and 7 to 13 are
        /// last week.
        /// </summary>
        public static int daysToTrack = 14;

        public static string stickerfile = "/sticker.dat";
        public static string stickerjson = "/sticker.json";
        public static string giftfile = "/gift.dat";
        public static string giftjson = "/gift.json";
        public static int giftChances = 50;

        public static string profilefile = "/profile.dat";

        public static string stickersPath = "ProgressTracker/Stickers";
        public static string giftsPath = "ProgressTracker/Gifts";

        public static string townjson = "/townobjects.json";
        public static string townfile = "/townobjects.dat";
        public static int rewardCounter = 5;
        public static int stickerOptionCount = 6;
    }
}
