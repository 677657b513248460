/*
 * Builds the home scene entirely in code: a camera and canvas, a sideways-scrolling world whose
 * bubbles each open an activity scene, tappable world objects and drifting clouds, then the main
 * buttons, option tray, coin counter, hold gate and tutorial. MainScene calls the helpers in an
 * order the wiring needs: MainWorld runs before MainAppInput is filled, because the input reads
 * the world's ScrollRect and collects its MovableObjects right then. The promo and ads objects
 * exist before Tutorial keeps them. The three partial methods run last because they look up
 * objects built earlier by name, such as the option panel's Tray and the MainButton's Panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The home scene: a scrolling world with a bubble per activity, world objects, the main
    /// buttons, the option panel, the hold gate and the first-run tutorial.
    /// </summary>
    public static partial class Scenes
    {
        // Activities whose scene calls GameSceneChanger.Loaded itself once it is ready.
        static readonly string[] ScenesCallingLoaded = { "Blocks", "Memory", "Puzzle", "Trivia", "JoinDots", "WordPlay", "Coloring", "ColoringBook", "Classroom" };

        // MainScene parts that are written in their own files.
        /// <summary>Option panel sliders, rate-us, purchase panel and promos.</summary>
        static partial void AddSettingsParts(Transform canvas, MainButton buttons, Transform optionTray, GameObject promo);
        /// <summary>The scene's ShowAds and GreedyGame units on the ads object.</summary>
        static partial void AddAdParts(Transform canvas, GameObject ads);
        /// <summary>The player profile panel.</summary>
        static partial void AddProfileParts(Transform canvas, MainButton buttons);

        public static void MainScene()
        {
            // The camera is kept because MainCoins hands it to CoinManager.cam.
            Camera camera = Camera();
            Transform canvas = Canvas("MainCanvas").transform;
            Go("EscapeListener").Add<EscapeListener>();
            Go("MainSceneLauncher").Add<MainSceneLauncher>();

            RectTransform world = MainWorld(canvas);
            MainAppInput input = Go("MainAppInput").Add<MainAppInput>();
            // world.parent is the Scroll view that MainWorld gave a ScrollRect.
            input.scroll = world.parent.GetComponent<ScrollRect>();
            // GetComponentsInChildren runs once here, so the input gets only the MovableObjects
            // that exist now (the boat); any added to the world later are not in this array.
            input.movableObjects = world.GetComponentsInChildren<MovableObject>();
            input.helper = HelperHand(canvas);

            MainButton buttons = MainButtons(canvas);
            OptionPanel options = MainOptionPanel(canvas, buttons);
            MainCoins(canvas, camera);
            HoldGate(canvas);
            // Promo is empty here; AddSettingsParts later puts the LocalPromo and RoundPromoPanel
            // on it.
            GameObject promo = Go("Promo", canvas);
            GameObject ads = Go("Ads", canvas);
            // Ads starts inactive; that is why Promos looks up its ShowAds with
            // GetComponentInChildren(true), which includes inactive children.
            ads.SetActive(false);
            Tutorial(canvas, promo, ads);

            AddAdParts(canvas, ads);
            // Find only searches direct children, so this depends on MainOptionPanel naming its
            // child exactly "Tray"; AddSettingsParts walks back up from it to the OptionPanel.
            AddSettingsParts(canvas, buttons, options.transform.Find("Tray"), promo);
            AddProfileParts(canvas, buttons);
        }

        /// <summary>The scroll view and its world: wallpaper, bubbles, objects and clouds.</summary>
        static RectTransform MainWorld(Transform canvas)
        {
            GameObject view = Ui("Scroll", canvas);
            view.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
            RectTransform world = Ui("World", view.transform).GetComponent<RectTransform>();
            // The world is three screens wide (3 × 1920 = 5760) while the view is one screen,
            // which leaves two screens' width for the ScrollRect to move through.
            world.sizeDelta = new Vector2(5760, 1080);
            // Anchors and pivot at the left middle pin the world's left edge to the view's left
            // edge at half height.
            world.anchorMin = world.anchorMax = world.pivot = new Vector2(0, 0.5f);
            view.Add<ScrollRect>().content = world;

            // WallpaperHandler and AssetManager get these same two array instances, so a change to
            // an element is seen by both.
            Sprite[] wallpapers = { Sprite("WallpaperHills"), Sprite("WallpaperBeach"), Sprite("WallpaperCity") };
            // Each style's lighter colour is 60% of the way to white, e.g. Style(0.2, 0.5, 0.8)
            // gives lighter (0.68, 0.8, 0.92).
            ColorStyle[] styles = { Style(0.2f, 0.5f, 0.8f), Style(0.8f, 0.5f, 0.2f), Style(0.3f, 0.7f, 0.3f) };
            WallpaperHandler wallpaper = world.gameObject.Add<WallpaperHandler>();
            wallpaper.background = Image("Background", world);
            wallpaper.foreground = Image("Foreground", world);
            wallpaper.bg_sprites = wallpapers;
            wallpaper.colorStyle = styles;

            AssetManager assets = Go("AssetManager").Add<AssetManager>();
            assets.wallpaperVariants = wallpapers;
            assets.colorStyles = styles;
            ColorTest hills = Ui("Hills", world).Add<ColorTest>();
            hills.background = Image("HillsBack", hills.transform);
            hills.foreground = Image("HillsFront", hills.transform);
            hills.bgIndex = 0;
            hills.palleteIndex = 2;

            // Every entry of Names after the first two gets a bubble.
            string[] activities = Names.Skip(2).ToArray();
            // Bubbles step 400 to the right and alternate height: even i at y -150, odd i at y
            // 150, so i = 3 lands at (-1300, 150).
            for (int i = 0; i < activities.Length; i++)
                Bubble(world, activities[i], new Vector2(-2500 + i * 400, (i % 2) * 300 - 150));
            // The ad takes the slot just after the last bubble, at the same 400 spacing.
            FloatingAd(world, AdServers.GreedyGameAds.AdConstants.Ads.GAME_BUTTON_C, new Vector2(-2500 + activities.Length * 400, 150));

            // The boat uses the BoatHorn clip and a looping Sail state; its position is reset to
            // the first path point below.
            MovableObject boat = WorldItem<MovableObject>(world, "Boat", new Vector2(-2700, -420), "BoatHorn", "Sail");
            boat.transactionTime = 2f;
            boat.isRotationAllowed = true;
            boat.localPathArray = new[] { new Vector3(-2700, -420), new Vector3(-2300, -380), new Vector3(-1900, -420) };
            boat.transform.localPosition = boat.localPathArray[0];   // stands where its path starts, in the path's (local) space
            WorldItem<StaticObject>(world, "Windmill", new Vector2(-1500, 350), "Windmill", "Spin");

            // The three clouds sit at x -2000, -200 and 1600 along the top at y 440.
            for (int i = 0; i < 3; i++)
            {
                CloudMovement cloud = Image("Cloud" + (i + 1), world, "cloud", new Vector2(-2000 + i * 1800, 440)).gameObject.Add<CloudMovement>();
                // Each floating state names itself as the state to follow, so it repeats once
                // entered.
                cloud.anim = cloud.gameObject.AddComponent<Animator>()
                    .AddState("Idle", 0f).AddState("FloatingLeft", 20f, null, "FloatingLeft").AddState("FloatingRight", 20f, null, "FloatingRight");
                // The Animator starts disabled, so a cloud does not animate until it is turned on.
                cloud.anim.enabled = false;
                cloud.minScale = 0.8f;
                cloud.maxScale = 1.2f;
            }
            return world;
        }

        /// <summary>A colour pair: the darker one and a lighter tint of it.</summary>
        static ColorStyle Style(float r, float g, float b) =>
            new ColorStyle { darker = new Color(r, g, b), lighter = Color.Lerp(new Color(r, g, b), Color.white, 0.6f) };

        /// <summary>
        /// One bubble per activity: its image and sprite are both named scene + "Bubble" and its
        /// clip is the one named after the scene.
        /// </summary>
        static void Bubble(Transform world, string scene, Vector2 position)
        {
            BubbleManager bubble = Image(scene + "Bubble", world, scene + "Bubble", position).gameObject.Add<BubbleManager>();
            bubble.sceneName = scene;
            // Scenes listed in ScenesCallingLoaded get autoFadeout false, e.g. "Memory"; any scene
            // not in that list gets true.
            bubble.autoFadeout = !ScenesCallingLoaded.Contains(scene);
            bubble.clip = Clip(scene);
            bubble.gameObject.Add<Button>().onClick.AddListener(bubble.OnInteract);
        }

        /// <summary>A tappable world object with its looping animation and sound.</summary>
        static T WorldItem<T>(Transform world, string name, Vector2 position, string sound, string state) where T : WorldObject
        {
            // The object's sprite shares its name, e.g. "Windmill".
            GameObject go = Image(name, world, name, position).gameObject;
            // A single state that follows itself, so the world item's animation repeats.
            go.AddComponent<Animator>().AddState(state, 1f, null, state);
            T item = go.Add<T>();
            item.clip = Clip(sound);
            go.Add<Button>().onClick.AddListener(item.OnInteract);
            return item;
        }

        /// <summary>
        /// The hint hand starts hidden 200 units below its target (-300, -200 against -300, 0);
        /// MainAppInput gets this helper.
        /// </summary>
        static Helper2D HelperHand(Transform canvas)
        {
            Helper2D helper = Ui("Helper", canvas).Add<Helper2D>();
            helper.helperTransform = Image("Hand", helper.transform, "hand", new Vector2(-300, -200)).rectTransform;
            helper.helperTransform.gameObject.SetActive(false);
            helper.targetTransform = Ui("HandTarget", helper.transform, new Vector2(-300, 0)).GetComponent<RectTransform>();
            return helper;
        }

        /// <summary>The bottom panel with the main buttons, and the back (quit) button.</summary>
        static MainButton MainButtons(Transform canvas)
        {
            MainButton main = Ui("MainButton", canvas).Add<MainButton>();
            // The panel sits at the bottom (y -440) and pops in through the PopIn trigger from
            // Idle.
            GameObject panel = Ui("Panel", main.transform, new Vector2(0, -440));
            main.panel = panel.AddComponent<Animator>().AddState("Idle", 0f).AddState("PopIn", 0.5f).AddTransition("PopIn", null, "PopIn");
            main.quit = Sprite("quit");
            main.home = Sprite("home");
            main.back = Sprite("back");
            // The back button sits on MainButton itself, not the panel, so the panel's PopIn
            // animation does not move it; its Image is kept so the quit, home and back sprites can
            // be swapped onto it.
            Button backButton = MainButtonItem(main.transform, "BackButton", new Vector2(-860, 440), main.OnBackButtonClick, out main.backButton);
            main.backButtonImage = backButton.GetComponent<Image>();
            // CoinManager.instance is read only when the button is clicked, so it just has to
            // exist by then; MainCoins creates it later in MainScene.
            MainButtonItem(panel.transform, "TownButton", new Vector2(-400, 0), () => CoinManager.instance.TakeMeToTown(), out main.town);
            // The reward button opens the "Stickers" scene through MainButton.ChangeScene.
            MainButtonItem(panel.transform, "RewardButton", new Vector2(-200, 0), () => main.ChangeScene("Stickers"), out main.reward);
            return main;
        }

        /// <summary>A main button with its Enter animation.</summary>
        static Button MainButtonItem(Transform parent, string name, Vector2 position, UnityEngine.Events.UnityAction onClick, out Animator anim)
        {
            Button button = Button(name, parent, onClick, position);
            // The button's sprite is looked up by the button's own name.
            button.GetComponent<Image>().sprite = Sprite(name);
            // The out parameter receives the button's Enter Animator, so the caller stores it in a
            // MainButton field.
            anim = Animator(button.gameObject, "Enter");
            return button;
        }

        /// <summary>The option tray (PanelPos 0 open, 1 closed, 3 shown) with its toggle and quit buttons.</summary>
        static OptionPanel MainOptionPanel(Transform canvas, MainButton main)
        {
            OptionPanel options = Ui("OptionPanel", canvas, new Vector2(800, 0)).Add<OptionPanel>();
            // One integer parameter, PanelPos, picks the tray state, and each state lasts 0.3
            // seconds.
            options.anim = options.gameObject.AddComponent<Animator>()
                .AddState("TrayOpen", 0.3f).AddState("TrayClosed", 0.3f).AddState("Shown", 0.3f)
                .AddTransition("PanelPos", 0, "TrayOpen").AddTransition("PanelPos", 1, "TrayClosed").AddTransition("PanelPos", 3, "Shown");
            // The toggle button goes under MainButton at the top right, outside the sliding panel,
            // and its Enter Animator is stored as main.options.
            MainButtonItem(main.transform, "OptionsButton", new Vector2(860, 440), options.TogglePanel, out main.options);
            // MainScene finds this child by the name "Tray"; renaming it breaks AddSettingsParts.
            GameObject tray = Ui("Tray", options.transform);
            QuitAnimatorButton quit = Ui("QuitButton", tray.transform, new Vector2(0, -300)).Add<QuitAnimatorButton>();
            quit.gameObject.Add<Button>().onClick.AddListener(quit.OnClickHandle);
            HelpButton help = Ui("HelpButton", tray.transform, new Vector2(0, 300)).Add<HelpButton>();
            help.message = "A learning app for young children: letters, numbers, songs and games.";
            help.gameObject.Add<Button>().onClick.AddListener(help.OnClickHandle);
            return options;
        }

        static void MainCoins(Transform canvas, Camera camera)
        {
            GameObject go = Ui("Coins", canvas, new Vector2(600, 440));
            go.AddComponent<Animation>().AddClip(new AnimationClip { name = "Coin", length = 0.5f }, "Coin");
            // CoinManager sits on the object that has the Coin clip's Animation.
            CoinManager coins = go.Add<CoinManager>();
            coins.ui = Ui("CoinUI", go.transform);
            coins.coinText = Label("CoinText", coins.ui.transform);
            coins.cam = camera;
            coins.marker = Ui("CoinMarker", go.transform).transform;
        }

        /// <summary>The hold-to-confirm gate: holding HoldButton until its Hold clip ends passes it.</summary>
        static void HoldGate(Transform canvas)
        {
            ButtonAnimatorHandler gate = Ui("HoldGate", canvas).Add<ButtonAnimatorHandler>();
            gate.panel = Image("GatePanel", gate.transform).gameObject;
            GameObject hold = Image("HoldButton", gate.panel.transform, "hold").gameObject;
            // Holding sets OnHold true and starts Hold, which after 1.5 seconds raises OnComplete
            // and returns to Idle; letting go sets OnHold false, which leads back to Idle.
            gate.buttonAnim = hold.AddComponent<Animator>()
                .AddState("Idle", 0f).AddState("Hold", 1.5f, "OnComplete", "Idle")
                .AddTransition("OnHold", true, "Hold").AddTransition("OnHold", false, "Idle", "Hold");
            hold.Add<ButtonAnimator>();
            hold.Add<ButtonAnimatorCallback>();
            // GateClose calls the gate's Close.
            Button("GateClose", gate.panel.transform, gate.Close, new Vector2(400, 300));
        }

        static void Tutorial(Transform canvas, GameObject promo, GameObject ads)
        {
            TutorialScript tutorial = Go("Tutorial", canvas).Add<TutorialScript>();
            // The panel is a child of the canvas, not of the Tutorial object.
            tutorial.tutorialPanel = Image("TutorialPanel", canvas).gameObject;
            Transform panel = tutorial.tutorialPanel.transform;
            tutorial.parentPanel = Ui("Screens", panel).GetComponent<RectTransform>();
            // Three screens side by side: 3 × 1920 = 5760.
            tutorial.parentPanel.sizeDelta = new Vector2(5760, 1080);
            for (int i = 1; i <= 3; i++)
                Image("TutorialScreen" + i, tutorial.parentPanel, "tutorial" + i, new Vector2(1920 * (i - 2), 0));
            tutorial.circlesPanel = Ui("Circles", panel, new Vector2(0, -450)).GetComponent<RectTransform>();
            tutorial.circlesPanel.sizeDelta = new Vector2(200, 40);
            tutorial.ring = Image("Ring", tutorial.circlesPanel, "ring").rectTransform;
            // The speed is handed to TutorialScript.
            tutorial.speed = 10f;
            tutorial.ads = ads;
            tutorial.promo = promo;
            Button("TutorialNext", panel, tutorial.ClickNext, new Vector2(800, -450));
            // Only the previous button is stored, so the tutorial can show or hide it; next and
            // close are just wired to their handlers.
            tutorial.previousButton = Button("TutorialPrevious", panel, tutorial.ClickPrevious, new Vector2(-800, -450)).gameObject;
            Button("TutorialClose", panel, tutorial.HideTutorial, new Vector2(860, 480));
        }
    }
}
