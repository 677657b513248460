/*
 * Declares the serializable records behind the player profile and game progress, plus constants
 * that name files and resource folders. ProfileClass is saved and loaded as one binary file.
 * GameBinary and GameProgress hold per-game progress in two forms: GameEntityBinary for storage,
 * and GameProgressEntity for run time with a loaded Sprite and a parsed color. LoadBin, FromBinary
 * and FromJSON move data between these forms. ClassroomProgress and TracingProgress keep one flag
 * per letter or digit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [System.Serializable]
    public class ProfileClass
    {
        public int id;
        public string name;
        public int age;
        public Gender gender;
        public int rewardCounter;
        public int coins;

        /// <summary>
        /// Defaults for a new profile; rewardCounter starts at ProfileConstants.rewardCounter,
        /// which is 5 as shown.
        /// </summary>
        public ProfileClass()
        {
            name = "Momo";
            rewardCounter = ProfileConstants.rewardCounter;
        }

        public bool Save()
        {
            return BinaryUtils.Save(Application.persistentDataPath + ProfileConstants.profilefile, this);
        }

        public static ProfileClass Create()
        {
            // Any load failure, including a first launch with no file, yields a fresh default
            // profile, and nothing is written until Save is called.
            if (!BinaryUtils.Load<ProfileClass>(Application.persistentDataPath + ProfileConstants.profilefile, out ProfileClass p))
            {
                p = new ProfileClass();
            }
            return p;
        }
    }

    [System.Serializable]
    public class InventorySerializable
    {
        public float version;
        public RewardEntity[] stickers;
        public RewardEntity[] gifts;
    }

    [System.Serializable]
    public class RewardEntity
    {
        public int id;
        public string name;
        public string fileName;
        public bool isUnlocked;
    }

    /// <summary>
    /// Storage form of overall game progress; its games array holds one GameEntityBinary per game.
    /// </summary>
    [System.Serializable]
    public class GameBinary : ILoadBinary<GameProgress>
    {
        public int score;
        public int coins;
        public int roundsToPlay;
        public float maxTime = 1;
        public long weeklyMaxTime = 1;
        public long thisWeekTime;
        public long lastWeekTime;
        public int[] dailyTime;
        public GameEntityBinary[] games;
        public long lastGameDay;
        public void LoadBin(GameProgress g)
        {
            // The array is rebuilt only when its size differs from the run-time list, and
            // rebuilding discards every stored entry; with equal sizes, existing entries are kept
            // and updated in place by index.
            if(games == null || games.Length != g.games.Count)
            {
                games = new GameEntityBinary[g.games.Count];
            }
            for (int i = 0; i < g.games.Count; i++)
            {
                // New entries take id, name and color from the run-time entry, while reused
                // entries keep their own, so both lists must stay in the same order.
                games[i] = games[i] ?? new GameEntityBinary { id = g.games[i].id, name = g.games[i].name, color = g.games[i].color };
                games[i].Update(g.games[i]);
            }
            // score is the only top-level field copied; coins, the time totals and the other
            // fields keep their current values.
            score = g.score;
        }
    }

    public class RewardObjectClass
    {
        public int id;
        public string name;
        public string fileName;
        public Sprite image;
        public bool isUnlocked;

        /// <summary>
        /// image is not set here and stays null until something assigns it.
        /// </summary>
        internal RewardObjectClass(RewardEntity r)
        {
            id = r.id;
            name = r.name;
            fileName = r.fileName;
            isUnlocked = r.isUnlocked;
        }
    }

    [System.Serializable]
    public class GameEntityBinary
    {
        public int id;
        public string name;
        public string icon;
        public RicimiColor color;
        public int[] time;

        public int score;
        public int roundsCompleted;
        public int wrongAttempts;
        public int weekTime;

        public GameEntityBinary()
        {
            time = new int[7];
        }

        public void Update(GameProgressEntity g)
        {
            // Assigns the same array rather than a copy, so later changes made through either
            // object show in both.
            time = g.time;
            score = g.score;
            roundsCompleted = g.roundsCompleted;
            wrongAttempts = g.wrongAttempts;
            weekTime = g.weekTime;
        }
    }

    [System.Serializable]
    public class GameEntityJSON
    {
        public int id;
        public string name;
        public string icon;
        public string color;
    }

    [System.Serializable]
    public class GameJSON
    {
        public float version;
        public GameEntityJSON[] gameList;
    }

    [System.Serializable]
    public class ClassroomProgress
    {
        public int score;
        public bool[] alphabets;
        public bool[] numbers;
        public bool shapes, colors;

        /// <summary>
        /// One flag for each of 26 letters and 10 digits.
        /// </summary>
        public ClassroomProgress()
        {
            alphabets = new bool[26];
            numbers = new bool[10];
        }
    }

    [System.Serializable]
    public class TracingProgress
    {
        public int score;
        public bool[] alphabetsBig;
        public bool[] alphabetsSmall;
        public bool[] numbers;
        public TracingProgress()
        {
            alphabetsBig = new bool[26];
            alphabetsSmall = new bool[26];
            numbers = new bool[10];
        }
    }

    /// <summary>
    /// Gives JsonUtility a top-level object around the array, like JSONList in JSONUtils.
    /// </summary>
    [System.Serializable]
    class TownObjects
    {
        public TownObjectEntity[] objectList;
    }

    [System.Serializable]
    public class TownObjectEntity
    {
        public int id;
        public string name;
        public int price;
        public bool owned;
    }

    public class GameProgressEntity
    {
        public int id;
        public string name;
        public Sprite icon;
        public RicimiColor color;
        public int[] time;

        public int score;
        public int roundsCompleted;
        public int wrongAttempts;
        public int weekTime;

        public GameProgressEntity(GameEntityBinary g)
        {
            id = g.id;
            name = g.name;
            time = g.time;
            color = g.color;
            score = g.score;
            roundsCompleted = g.roundsCompleted;
            wrongAttempts = g.wrongAttempts;
            weekTime = g.weekTime;
            // In the storage form, icon is a Resources path; a path that finds nothing leaves icon
            // null.
            icon = Resources.Load<Sprite>(g.icon);
        }

        public GameProgressEntity(GameEntityJSON g)
        {
            id = g.id;
            name = g.name;
            // Enum.Parse is case-sensitive here and throws ArgumentException when the string names
            // no RicimiColor member; this constructor leaves time null.
            color = (RicimiColor)System.Enum.Parse(typeof(RicimiColor), g.color);
            icon = Resources.Load<Sprite>(g.icon);
        }
    }

    public class GameProgress : GameBinary, ILoadItem<GameJSON, GameBinary>
    {
        /// <summary>
        /// Hides the inherited games array. Code typed as GameProgress sees this list and code
        /// typed as GameBinary sees the array, so LoadBin reads the list while FromBinary reads the
        /// array of the object passed in.
        /// </summary>
        public new List<GameProgressEntity> games;

        public GameProgress()
        {
            games = new List<GameProgressEntity>();
        }

        public bool FromJSON(GameJSON g)
        {
            if (g == null)
            {
                return false;
            }
            // Replaces rather than merges: the list is cleared before the JSON entries are added,
            // and score and the time fields stay as they were.
            games.Clear();
            foreach (GameEntityJSON e in g.gameList)
            {
                games.Add(new GameProgressEntity(e));
            }
            return true;
        }

        public bool FromBinary(GameBinary g)
        {
            if (g == null)
            {
                return false;
            }
            games.Clear();
            foreach (GameEntityBinary e in g.games)
            {
                games.Add(new GameProgressEntity(e));
            }
            score = g.score;
            return true;
        }
    }

    /// <summary>
    /// String entries that start with a slash are file names to append to a directory, and folder
    /// entries end in a slash so a file name can follow directly; rewardCoins is the amount
    /// CoinManager.IncrementCoins() adds.
    /// </summary>
    internal static class ConstantValues
    {
        public static int IndexClassroom;
        public static string gameListPath = "/ABC_Profile/gameList.json";
        public static string barColorPath = "ProgressTracker/BarColor/";
        public static string stickersPath = "ProgressTracker/Stickers/";
        public static string giftsPath = "ProgressTracker/Gifts/";
        public static string rewardJson = "/ABC_Profile/rewards.json";
        public static int gameScoreMax = 1000;
        public static string defaultProfilePic = "Avatars/Default";
        public static string profilePicPath = "/profile.png";
        public static int ABCSongsVideoCount = 22;
        public static int totalSpriteCount = 120;
        public static string townSprites = "TownProps/macdonals.props";
        public static string townJson = "/townobjects.json";
        public static int rewardCoins = 5;
        public static int maxScore = 100;
        public static int roundsForReward = 5;
        public static int chancesOfGift = 20;

        public static string profilePath = "/usr.dat";
        public static string gamePath = "/gam.dat";
        public static string inventoryPath = "/inv.dat";
        public static string townPath = "/town.dat";
        public static string classroomPath = "/cls.dat";
        public static string tracingPath = "/tracing.dat";
    }
}
