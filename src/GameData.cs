/*
 * Nested serializable data classes that describe downloadable content: config keys, videos grouped
 * into rhymes and shows, paged stories, coloring pages, dot-joining puzzles, precut puzzles, piano
 * music, other apps and user feedback. Most types only hold fields, with constructors that fill
 * defaults. LocalizationData is the one with real logic: it keeps the Languages array and every
 * text and audio binding array aligned by index, so adding or removing a language resizes every
 * binding. FeedbackQuestion needs SelectAnswer to run before GetFormattedResponse, because only
 * SelectAnswer assigns SelectedAnswers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using UnityEngine;

public class GameData
{
    [Serializable]
    public class GameConfigData
    {
        public string LocalizationUrl;
        public string VideoDataUrl;
        public string StoryDataurl;
        public string ColouringBookUrl;
        public string JoinDotsUrl;
        public string PrecutPuzzleUrl;
        public string PianoDataUrl;
        public string OtherAppUrl;
        public string IAPCatalogUrl;

        /// <summary>
        /// Each field gets a key-like name rather than a URL; PianoDataUrl and OtherAppUrl get
        /// names that differ from their field names ("PianoMusicData", "OtherAppsUrl").
        /// </summary>
        public GameConfigData()
        {
            LocalizationUrl = "LocalizationUrl";
            VideoDataUrl = "VideoDataUrl";
            StoryDataurl = "StoryDataurl";
            ColouringBookUrl = "ColouringBookUrl";
            JoinDotsUrl = "JoinDotsUrl";
            PrecutPuzzleUrl = "PrecutPuzzleUrl";
            PianoDataUrl = "PianoMusicData";
            OtherAppUrl = "OtherAppsUrl";
            IAPCatalogUrl = "IAPCatalogUrl";
        }
    }

    [Serializable]
    public class VideoData
    {
        public string VideoName;
        public bool isFree;
        public string UploadDate;
        public string ThumbnailUrl;
        public string VideoUrl;

        /// <summary>
        /// New entries default to free, with empty thumbnail and video URLs and a placeholder name.
        /// </summary>
        public VideoData()
        {
            isFree = true;
            ThumbnailUrl = string.Empty;
            VideoUrl = string.Empty;
            VideoName = "$Name$";
        }
    }

    [Serializable]
    public class VideoCollection
    {
        public List<VideoGroup> Rhymes;
        public List<VideoGroup> Shows;
    }

    [Serializable]
    public class VideoGroup
    {
        public string GroupName;
        public string GroupThumbnail;
        public List<VideoData> VideosList;

        public VideoGroup()
        {
            GroupName = "$Group$";
            VideosList = new List<VideoData>();
            GroupThumbnail = string.Empty;
        }
        /// <summary>
        /// Stores the given list reference as is; a null videoList leaves VideosList null.
        /// </summary>
        public VideoGroup(string groupName, List<VideoData> videoList, string groupThumbnail = "")
        {
            GroupName = groupName;
            VideosList = videoList;
            GroupThumbnail = groupThumbnail;
        }
    }

    /// <summary>
    /// Invariant: each array in both binding dictionaries has one slot per entry in Languages, in
    /// the same order, so a language's position in Languages indexes its string in every binding.
    /// </summary>
    [Serializable]
    public class LocalizationData
    {
        public string[] Languages = new string[0];
        public Dictionary<string, string[]> LocalizationTextBindings = new Dictionary<string, string[]>();
        public Dictionary<string, string[]> LocalizationAudioBindings = new Dictionary<string, string[]>();

        /// <summary>
        /// Copies Languages into an array one longer and puts lang last. It then reallocates every
        /// text and audio binding to the new length, keeping old entries and leaving the new slot
        /// null. Example: Languages ["en","fr"] with "hi" -&gt; ["Hi","Salut"], after
        /// AddLanguage("de") gives ["en","fr","de"] and ["Hi","Salut",null]. Duplicate names are
        /// not checked, so an existing language is appended again.
        /// </summary>
        public void AddLanguage(string lang)
        {
            var l = Languages.ToList();
            Languages = new string[Languages.Length + 1];
            for (int i = 0; i < l.Count; i++)
            {
                Languages[i] = l[i];
            }

            Languages[Languages.Length - 1] = lang;
            Debug.Log(Languages.Length);

            // The keys are copied to a list first, so values can be replaced without changing the
            // collection being enumerated.
            var keys = LocalizationTextBindings.Keys.ToList();
            foreach (string key in keys)
            {
                var temp = LocalizationTextBindings[key].ToList();
                LocalizationTextBindings[key] = new string[Languages.Length];

                for (int i = 0; i < temp.Count; i++)
                {
                    LocalizationTextBindings[key][i] = temp[i];
                }
            }
            keys = LocalizationAudioBindings.Keys.ToList();
            foreach (string key in keys)
            {
                var temp = LocalizationAudioBindings[key].ToList();
                LocalizationAudioBindings[key] = new string[Languages.Length];

                for (int i = 0; i < temp.Count; i++)
                {
                    LocalizationAudioBindings[key][i] = temp[i];
                }
            }
        }

        /// <summary>
        /// Removes the first match of lang and the same index from every binding array, which keeps
        /// the alignment. An unknown lang gives index -1, and RemoveAt throws
        /// ArgumentOutOfRangeException before anything changes.
        /// </summary>
        public void RemoveLanguage(string lang)
        {
            var l = Languages.ToList();
            var index = l.FindIndex(x => string.Equals(x, lang));
            l.RemoveAt(index);
            Languages = l.ToArray();

            var keys = LocalizationTextBindings.Keys.ToList();
            foreach (string key in keys)
            {
                var temp = LocalizationTextBindings[key].ToList();
                temp.RemoveAt(index);
                LocalizationTextBindings[key] = temp.ToArray();
            }
            keys = LocalizationAudioBindings.Keys.ToList();
            foreach (string key in keys)
            {
                var temp = LocalizationAudioBindings[key].ToList();
                temp.RemoveAt(index);
                LocalizationAudioBindings[key] = temp.ToArray();
            }
        }

        /// <summary>
        /// Creates the tag with one null slot per language if it is new, then stores binding at the
        /// language's index. An unknown language gives index -1 and the store throws
        /// IndexOutOfRangeException after a new tag has already been added.
        /// </summary>
        public void AddTextBinding(string language, string tag, string binding)
        {
            var index = Languages.ToList().FindIndex(x => string.Equals(x, language));
            if (!LocalizationTextBindings.ContainsKey(tag))
            {
                LocalizationTextBindings.Add(tag, new string[Languages.Length]);
            }
            LocalizationTextBindings[tag][index] = binding;
        }

        /// <summary>
        /// Same steps as AddTextBinding, applied to the audio bindings.
        /// </summary>
        public void AddAudioBinding(string language, string tag, string binding)
        {
            var index = Languages.ToList().FindIndex(x => string.Equals(x, language));
            if (!LocalizationAudioBindings.ContainsKey(tag))
            {
                LocalizationAudioBindings.Add(tag, new string[Languages.Length]);
            }
            LocalizationAudioBindings[tag][index] = binding;
        }
    }

    [Serializable]
    public class StoryPageData
    {
        public string ImageUrl;
        public string PageStory;
        public List<float> TimeStamp;
    }

    [Serializable]
    public class StoryData
    {
        public string StoryName;
        public bool IsFree;
        public string UploadDate;
        public string ThumbnailUrl;
        public string VoiceOverUrl;
        public string PageBackgroundUrl;
        public List<StoryPageData> PageList;
    }

    [Serializable]
    public class StoryCollection
    {
        public List<StoryData> Stories;
    }

    [Serializable]
    public class ColoringBookData
    {
        public string ColoringPageUrl;
        public bool IsFree;

        public ColoringBookData()
        {
            ColoringPageUrl = string.Empty;
            IsFree = true;
        }
    }

    [Serializable]
    public class ColoringBookCollection
    {
        public List<ColoringBookData> ColoringBookPages;
    }

    [Serializable]
    public class JoinCharacterPuzzle
    {
        public string ImageUrl;
        public bool IsFree;
        [SerializeField]
        public List<Vector2> StarPositions;
        public JoinElementPuzzleTypes Type;
        public int StartIndex;

       /// <summary>
       /// Type is left at its default, NumberPuzzle, the first enum member.
       /// </summary>
       public JoinCharacterPuzzle()
        {
            ImageUrl = string.Empty;
            StarPositions = new List<Vector2>();
            StartIndex = 0;
            IsFree = true;
        }
        /// <summary>
        /// The startPositions argument becomes StarPositions; the list reference is stored, not
        /// copied.
        /// </summary>
        public JoinCharacterPuzzle(string imageUrl, List<Vector2> startPositions, JoinElementPuzzleTypes type, int startIndex, bool isFree)
        {
            ImageUrl = imageUrl;
            StarPositions = startPositions;
            Type = type;
            StartIndex = startIndex;
            IsFree = isFree;
        }
    }

    public enum JoinElementPuzzleTypes
    {
        NumberPuzzle,
        AlphabetPuzzle
    }

    [Serializable]
    public class JoinPuzzleCollection
    {
        [SerializeField]
        public List<JoinCharacterPuzzle> Puzzles;
    }

    /// <summary>
    /// None (0) has no Description. A through GSharp (1 to 12) carry Description strings rising by
    /// one per step, from "-3" at A through "0" at C to "8" at GSharp.
    /// </summary>
    public enum EMusicKey
    {
        None = 0,
        [Description("-3")] A = 1,
        [Description("-2")] ASharp = 2,
        [Description("-1")] B = 3,
        [Description("0")] C = 4,
        [Description("1")] CSharp = 5,
        [Description("2")] D = 6,
        [Description("3")] DSharp = 7,
        [Description("4")] E = 8,
        [Description("5")] F = 9,
        [Description("6")] FSharp = 10,
        [Description("7")] G = 11,
        [Description("8")] GSharp = 12
    }


    /// <summary>
    /// Each Description holds pipe-separated integers that start at 0 and end at 12: eight values
    /// for the first four scales and six for the pentatonic ones. None has no Description.
    /// </summary>
    public enum EMusicScale
    {
        None = 0,
        [Description("0|2|4|5|7|9|11|12")] Major = 1,
        [Description("0|2|3|5|7|8|10|12")] Minor = 2,
        [Description("0|2|3|5|7|8|11|12")] HarmonicMinor = 3,
        [Description("0|2|3|5|7|9|11|12")] MelodicMinor = 4,
        [Description("0|2|4|7|9|12")] MajorPentatonic = 5,
        [Description("0|3|5|8|10|12")] MinorPentatonic = 6
    }
    [Serializable]
    public class PianoMusicData
    {
        public EMusicKey Key;
        public EMusicScale Scale;
        /// <summary>
        /// Keys are floats, so lookups need exactly the same float value that was stored.
        /// </summary>
        public Dictionary<float, int> Tab = new Dictionary<float, int>();
    }
    [Serializable]
    public class PianoMusicCollection
    {
        public List<PianoMusicData> Music = new List<PianoMusicData>();
    }

    [Serializable]
    public class FeedbackQuestion
    {
        public string Question;
        public List<string> Options;
        public List<int> SelectedAnswers;

        /// <summary>
        /// SelectedAnswers stays null until SelectAnswer is called.
        /// </summary>
        public FeedbackQuestion(string question, List<string> options)
        {
            Question = question;
            Options = options;
        }

        /// <summary>
        /// Overwrites the last option with the free text in other, so the final slot works as the
        /// "other" answer. Options must not be empty, or the index -1 throws.
        /// </summary>
        public void SelectAnswer(List<int> selectedIndeces, string other)
        {
            SelectedAnswers = selectedIndeces;
            Options[Options.Count - 1] = other;
        }

        /// <summary>
        /// Writes the question on its own line, then one indented "  - option" line for each
        /// selected index. Example: options ["A","B","Other"] after SelectAnswer([0,2],"mine") give
        /// "Q", then "  - A ", then "  - mine ". An out-of-range index throws. If SelectAnswer was
        /// never called, the loop over null throws NullReferenceException.
        /// </summary>
        public string GetFormattedResponse()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Question);
            foreach (var item in SelectedAnswers)
            {
                sb.AppendFormat("  - {0} \n", Options[item]);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Questions and the sender fields start null; nothing here fills them.
    /// </summary>
    [Serializable]
    public class FeedbackData
    {
        public int Rating;
        [SerializeField]
        public List<FeedbackQuestion> Questions;
        public string SenderEmailID;
        public string SenderMessage;
    }

    [Serializable]
    public class PrecutPuzzleData
    {
        public string PuzzleImageUrl;
        public bool IsFree;

        public PrecutPuzzleData()
        {
            PuzzleImageUrl = string.Empty;
            IsFree = true;
        }
    }

    [Serializable]
    public class PrecutPuzzleCollection
    {
        public List<PrecutPuzzleData> PrecutPuzzleImages;
    }

    [Serializable]
    public class OtherAppData
    {
        public string AppName;
        public string ThumbnailLink;
        public string AppStoreLink;
        public string GooglePlayLink;

        /// <summary>
        /// Placeholder name with empty links.
        /// </summary>
        public OtherAppData()
        {
            AppName = "other App";
            ThumbnailLink = string.Empty;
            AppStoreLink = string.Empty;
            GooglePlayLink = string.Empty;
        }

        /// <summary>
        /// The Google Play link (gLink) comes before the App Store link (iLink) in the parameters,
        /// the reverse of the field order.
        /// </summary>
        public OtherAppData(string name, string thumbnailURL, string gLink, string iLink)
        {
            AppName = name;
            ThumbnailLink = thumbnailURL;
            AppStoreLink = iLink;
            GooglePlayLink = gLink;
        }
    }
    /// <summary>
    /// OtherApps stays null unless set or filled by deserialization, like the lists in the other
    /// collection wrappers that have no initializer.
    /// </summary>
    [Serializable]
    public class OtherAppCollection
    {
        public List<OtherAppData> OtherApps;
    }

}
