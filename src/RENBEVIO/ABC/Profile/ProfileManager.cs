/*
 * Loads the profile and six game progress records when the first ProfileManager awakes, and
 * exposes them through the static instance; later copies destroy themselves. Each game record
 * comes from its binary file in the persistent data folder. Any record that fails to load is
 * seeded from the game list JSON in streaming assets, so a first launch starts from that template
 * and later launches use the saved files. It also records in PlayerPrefs whether this is the first
 * launch.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENBEVIO.ABC.Profile
{
    public class ProfileManager : MonoBehaviour
    {
        public ProfileClass profile;
        public Puzzle puzzle;
        public Memory memory;
        public Block block;
        public Wordplay wordplay;
        public Trivia trivia;
        public Dot dot;

        public static ProfileManager instance;
        public bool isFirstTime = false;

        void Awake()
        {
            if(instance == null)
            {
                Initialize();
            }else
            {
                // Any later manager removes its whole GameObject, so the first one's data stays in
                // use.
                Destroy(gameObject);
            }
        }

        void Initialize()
        {
            profile = ProfileClass.Create();

            bool puzzleLoaded = Puzzle.Load(Application.persistentDataPath + ProfileConstants.puzzlefile , out puzzle);
            bool memoryLoaded = Memory.Load(Application.persistentDataPath + ProfileConstants.memoryfile, out memory);
            bool blockLoaded = Block.Load(Application.persistentDataPath + ProfileConstants.blockfile,  out block);
            bool wordplayLoaded = Wordplay.Load(Application.persistentDataPath + ProfileConstants.wordplayfile, out wordplay);
            bool triviaLoaded = Trivia.Load(Application.persistentDataPath + ProfileConstants.triviafile, out trivia);
            bool dotLoaded = Dot.Load(Application.persistentDataPath + ProfileConstants.dotfile, out dot);
            // TimeUtils is initialized after the records load; PreSave later adds its time to each
            // record on save.
            TimeUtils.instance.Initialize();

            if(!puzzleLoaded || !memoryLoaded || !blockLoaded || !wordplayLoaded || !triviaLoaded || !dotLoaded)
            {
                List<SGameJSON> gameJson = new List<SGameJSON>();
                // Game records are picked by fixed position, so this file must read successfully
                // and hold at least eight entries in the order these indices expect.
                JSONUtils.LoadList<SGameJSON>(Application.streamingAssetsPath + ProfileConstants.gameJsonListFile, ref gameJson);
                if(!puzzleLoaded)
                    puzzleLoaded = Puzzle.LoadFromJSON(gameJson[4], out puzzle);
                if(!memoryLoaded)
                    memoryLoaded = Memory.LoadFromJSON(gameJson[3], out memory);
                if(!blockLoaded)
                    blockLoaded = Block.LoadFromJSON(gameJson[5], out block);
                if(!wordplayLoaded)
                    wordplayLoaded = Wordplay.LoadFromJSON(gameJson[2], out wordplay);
                if(!triviaLoaded)
                    triviaLoaded = Trivia.LoadFromJSON(gameJson[6], out trivia);
                if(!dotLoaded)
                    dotLoaded = Dot.LoadFromJSON(gameJson[7], out dot);

                if(!dotLoaded)
                {
                    LogToGUI.Log("ProfileManager::Initialize::Failed to load dot");
                }
                else
                {
                    LogToGUI.Log("ProfileManager::Initialize::Initialized dot");
                    LogToGUI.Log("ProfileManager::Initialize::Dot is null: " + (dot == null).ToString());
                }
            }

            // instance is set only after loading finishes, so no other Awake that may run earlier
            // should read it.
            instance = this;
            if(!PlayerPrefs.HasKey(ProfileConstants.firstTimeKey))
            {
                isFirstTime = true;
                PlayerPrefs.SetInt(ProfileConstants.firstTimeKey, 1);
            }
        }
    }
}
