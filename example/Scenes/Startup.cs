/*
 * Builds the startup scene: persistent managers, the audio objects, a persistent canvas holding
 * the loading screen, the dialog boxes, the message bubble and the win popup, then the clouds and
 * the rating process. The loading bar goes on a separate canvas that is not marked to survive
 * loads. The persistent managers keep references to objects under the persistent canvas, so that
 * canvas is kept across loads as well.
 */
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The first scene: the persistent managers (each on an object that survives loads), the
        /// popup canvas, then LoadSceneLoadingBar, which loads MainScene.
        /// </summary>
        public static void Startup()
        {
            // FirstScript reads the first-time key before anything (RateUsProcess through LocalStorage) writes it.
            Persistent("FirstScript").Add<FirstScript>();
            // Each manager gets its own root object, made by Persistent.
            Persistent("TimeUtils").Add<TimeUtils>();
            Persistent("ProfileManager").Add<ProfileManager>();
            Persistent("SceneDelegates").Add<SceneDelegates>();
            Persistent("UserSettings").Add<UserSettings>();
            Persistent("HelperManager").Add<HelperManager>();
            // The talker, the sound effects and the background music are also persistent objects.
            StartupAudio();
            AdUnits();

            Canvas canvas = Canvas("PersistentCanvas");
            // GameSceneChanger, DialogBoxCreator and the popups point at objects under this
            // canvas, so the canvas is kept alive along with them.
            Object.DontDestroyOnLoad(canvas.gameObject);
            GameObject loading = Image("LoadingScreen", canvas.transform, "loading").gameObject;
            // The loading screen starts inactive; GameSceneChanger keeps it as loadingScreen.
            loading.SetActive(false);
            Persistent("GameSceneChanger").Add<GameSceneChanger>().loadingScreen = loading;

            DialogBoxCreator dialogs = Persistent("DialogBoxCreator").Add<DialogBoxCreator>();
            dialogs.dialogBoxPrefab = DialogBoxPrefab();
            dialogs.infoBoxPrefab = InfoBoxPrefab();
            // dialogParent points at the persistent canvas; the two prefabs are kept out of the
            // world.
            dialogs.dialogParent = canvas.transform;

            PopUpMessage(canvas.transform);
            WinPopUpPanel(canvas.transform);

            GameObject clouds = Persistent("CloudsParticleSystem");
            // The child particle system starts inactive, and CloudsParticleSystem is added to the
            // parent only after that child exists.
            Go("Clouds", clouds.transform).AddComponent<ParticleSystem>().gameObject.SetActive(false);
            clouds.Add<CloudsParticleSystem>();
            Persistent("RateUsProcess").Add<RateUsProcess>();

            // This canvas gets no DontDestroyOnLoad call, unlike the one above.
            GameObject bar = Ui("LoadingBar", Canvas("LoadingCanvas").transform);
            bar.Add<LoadSceneLoadingBar>().progressBar = Ui("Progress", bar.transform).GetComponent<RectTransform>();
        }

        /// <summary>A root object that survives scene loads.</summary>
        static GameObject Persistent(string name)
        {
            // DontDestroyOnLoad acts on root objects, and Go is called here with only a name and
            // no parent.
            GameObject go = Go(name);
            Object.DontDestroyOnLoad(go);
            return go;
        }

        /// <summary>A UI prefab root, kept out of the world until instantiated.</summary>
        static GameObject Prefab(string name)
        {
            GameObject go = EngineHost.CreatePrefab(name);
            // Adding a RectTransform swaps out the plain Transform, so the prefab root is laid out
            // as UI.
            go.AddComponent<RectTransform>();
            return go;
        }

        static void StartupAudio()
        {
            Talker talker = Persistent("Talker").Add<Talker>();
            talker.source = Source(talker.gameObject);
            // Each Clips call gives one array per event, e.g. two clips for a correct answer and
            // three for a win.
            talker.correctAnswerClips = Clips("Correct", "Well done");
            talker.wrongAnswerClips = Clips("Try again", "Oops");
            talker.winClips = Clips("Great job", "Awesome", "You did it");
            talker.mainSceneOpenedClips = Clips("Lets play", "Hello");
            talker.noInternetClips = Clips("No internet");
            talker.purchasePanelClips = Clips("Ask your parents");
            talker.videoDownloadClips = Clips("Downloading");

            OtherAudioSources sounds = Persistent("OtherAudioSources").Add<OtherAudioSources>();
            sounds.source = Source(sounds.gameObject);
            // The button and answer sounds pass a second number to Clip; cheer, reward and magical
            // pass only a name.
            sounds.buttonClick = Clip("ButtonClick", 0.2f);
            sounds.closeButtonClick = Clip("CloseClick", 0.2f);
            sounds.swooshClick = Clip("Swoosh", 0.3f);
            sounds.swoosh2Click = Clip("Swoosh2", 0.3f);
            sounds.plopIn = Clip("PlopIn", 0.2f);
            sounds.coin = Clip("Coin", 0.3f);
            sounds.cheer = Clip("Cheer");
            sounds.reward = Clip("Reward");
            sounds.magicalSound = Clip("Magical");
            sounds.correctAnswerSound = Clip("CorrectSound", 0.3f);
            sounds.wrongAnswerSound = Clip("WrongSound", 0.3f);

            BackGroundMusic music = Persistent("BackGroundMusic").Add<BackGroundMusic>();
            music.source = Source(music.gameObject);
            // Background music is the only looping source here.
            music.source.clip = Clip("BackgroundMusic", 60f);
            music.source.loop = true;
        }

        /// <summary>The message bubble PopUp.PopIn queues to: an animator with the PopIn clip and a text.</summary>
        static void PopUpMessage(Transform canvas)
        {
            GameObject popUp = Ui("PopUp", canvas, new Vector2(0, 400));
            Label("Message", popUp.transform);
            // The Idle and PopIn states are joined by one PopIn transition; PopIn names Idle in
            // its fourth argument, the slot that Town and WordPlay fill with the state's own name
            // for their looping clips.
            popUp.AddComponent<Animator>()
                .AddState("Idle", 0f)
                .AddState("PopIn", 2f, null, "Idle")
                .AddTransition("PopIn", null, "PopIn");
            // PopUp is added last, once the label and the animator already exist.
            popUp.Add<PopUp>();
        }

        static void WinPopUpPanel(Transform canvas)
        {
            GameObject go = Ui("WinPopUp", canvas);
            WinPopUp win = go.Add<WinPopUp>();
            win.m_background = Image("Background", go.transform);
            // The two radical images mirror each other at x -400 and 400.
            win.radicalLeft = Image("RadicalLeft", go.transform, "radical", new Vector2(-400, 0)).gameObject;
            win.radicalRight = Image("RadicalRight", go.transform, "radical", new Vector2(400, 0)).gameObject;
            win.winText = Label("WinText", go.transform);
            // Next is on the right and Restart on the left, both at y -300.
            Button("Next", go.transform, win.OnNext, new Vector2(200, -300));
            Button("Restart", go.transform, win.OnRestart, new Vector2(-200, -300));
        }

        /// <summary>The dialog prefab: headline, message, two option buttons and the corner close.</summary>
        static DialogBox DialogBoxPrefab()
        {
            GameObject go = Prefab("DialogBox");
            DialogBox box = go.Add<DialogBox>();
            box.m_background = Image("Background", go.transform);
            box.headlineText = Label("Headline", go.transform, "", new Vector2(0, 200));
            box.messageBody = Label("Message", go.transform);
            Button option1 = Button("Option1", go.transform, box.OnOption1, new Vector2(-200, -200));
            Button option2 = Button("Option2", go.transform, box.OnOption2, new Vector2(200, -200));
            box.option1Button = option1.gameObject;
            box.option2Button = option2.gameObject;
            // Each option's text label is a child of its own button.
            box.option1Text = Label("Text", option1.transform);
            box.option2Text = Label("Text", option2.transform);
            // Close sits in the top right corner, at (400, 250).
            box.closeButton = Button("Close", go.transform, box.OnClose, new Vector2(400, 250)).gameObject;
            return box;
        }

        static InfoBox InfoBoxPrefab()
        {
            GameObject go = Prefab("InfoBox");
            InfoBox box = go.Add<InfoBox>();
            box.m_background = Image("Background", go.transform);
            box.headlineText = Label("Headline", go.transform, "", new Vector2(0, 200));
            box.messageBody = Label("Message", go.transform);
            box.image = Image("Picture", go.transform);
            // imageObj is the GameObject of the same Image that image points at.
            box.imageObj = box.image.gameObject;
            Button("Close", go.transform, box.Close, new Vector2(400, 250));
            // The info box, unlike the dialog box, carries a floating ad under its content.
            FloatingAd(go.transform, AdServers.GreedyGameAds.AdConstants.Ads.HOME_PANEL_C, new Vector2(0, -300));
            return box;
        }
    }
}
