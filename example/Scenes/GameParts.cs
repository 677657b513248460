using UnityEngine;
using UnityEngine.UI;
using NSReward;
using ZaltaRel.Ads.Properties;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The shared parts of a mini-game scene, for the scene builder to place or extend.</summary>
        public class Parts
        {
            public Canvas canvas;          // overlay canvas holding next, back, coins and the win popup
            public Button next, back;
            public Sparkle sparkle;
            public GameCoins coins;
            public Win win;
            public ConfettiParticleController confetti;
            public GameReward reward;
            public ShowAds ads;
            public GameInput input;
        }

        /// <summary>
        /// What every mini-game scene holds besides its own game: adds to the game's GameObject the parts
        /// Game.Awake finds there (ISparkle, ICoin, IWin, IReward, and the IAd that GameReward hides) and
        /// builds their scene objects. Call it after adding the game and its own GameAssets subclass;
        /// a plain GameAssets is added for GameReward when the object has none.
        /// </summary>
        public static Parts GameParts(GameObject gameObject, AdType adType = AdType.Banner_Bottom)
        {
            var parts = new Parts();
            Game game = gameObject.GetComponent<Game>();
            parts.canvas = Canvas("GameUI");
            Transform ui = parts.canvas.transform;

            // Escape and the back button go home (GameInput).
            parts.input = Go("GameInput").Add<GameInput>();
            parts.back = Button("Back", ui, parts.input.OnEscapePress, new Vector2(-860, 440));

            if (game != null)
            {
                parts.next = Button("Next", ui, game.Next, new Vector2(860, -440));
                game.next = parts.next.gameObject;
            }

            // Sparkle: one particle effect moved to where the child got it right.
            GameObject effect = Go("SparkleEffect", gameObject.transform);
            effect.SetActive(false);
            parts.sparkle = gameObject.Add<Sparkle>();
            parts.sparkle.effect = effect.Add<ParticleSystem>();

            // Coins: the count, its animation and sound; tapping the coin opens the town.
            parts.coins = gameObject.Add<GameCoins>();
            Button coin = Button("Coins", ui, null, new Vector2(760, 440));
            coin.onClick.AddListener(parts.coins.TakeMeToTown);
            parts.coins.coinText = Label("CoinText", coin.transform, "0", new Vector2(60, 0));
            parts.coins.anim = coin.gameObject.Add<Animation>();
            parts.coins.anim.AddClip(new AnimationClip { name = "Coin", length = 0.5f }, "Coin");

            // Confetti: the celebration of the win popup and of an accepted reward.
            GameObject confetti = Go("Confetti", gameObject.transform);
            parts.confetti = confetti.Add<ConfettiParticleController>();
            parts.confetti.brightEffect = new ParticleSystem[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject bright = Go("Bright" + (i + 1), confetti.transform);
                bright.SetActive(false);
                parts.confetti.brightEffect[i] = bright.Add<ParticleSystem>();
            }

            // Win popup: the glows are the first two children of the popup's first child (Win.Start).
            GameObject popup = Ui("WinPopup", ui);
            GameObject rays = Ui("Rays", popup.transform);
            Ui("Glow1", rays.transform).SetActive(false);
            Ui("Glow2", rays.transform).SetActive(false);
            Image("WinStar", popup.transform, "win_star");
            Animator winAnimator = popup.Add<Animator>()
                .AddState("Open", 1f)
                .AddState("Close", 1f)
                .AddTransition("Close", null, "Close");
            popup.SetActive(false);
            parts.win = gameObject.Add<Win>();
            parts.win.popup = popup;
            parts.win.winpopup = winAnimator;
            parts.win.particleManagr = parts.confetti;

            // Ad banner (IAd): GameReward hides it while a reward shows.
            parts.ads = gameObject.Add<ShowAds>();
            parts.ads.adtype = adType;

            // Reward: rotates over its modules on the game's assets, celebrating with the confetti.
            if (gameObject.GetComponent<IAsset>() == null)
                gameObject.Add<GameAssets>();
            parts.reward = gameObject.Add<GameReward>();
            parts.reward.celebrateGO = confetti;
            parts.reward.rewardGO = RewardModules(parts);
            return parts;
        }

        /// <summary>
        /// The reward modules the GameReward rotates over, on the game's canvas: the sticker offer (a
        /// sticker dragged into the book on the left unlocks) and the gift (tap to open, Accept to go on).
        /// </summary>
        static GameObject[] RewardModules(Parts parts)
        {
            RewardSticker stickers = Ui("StickerReward", parts.canvas.transform).Add<RewardSticker>();
            stickers.reward = parts.reward;
            stickers.stickerOptionCount = 6;
            stickers.bottomLeft = new Vector2(-8, -1);  // the book, in world units (screen 96,432 .. 852,972)
            stickers.topRight = new Vector2(-1, 4);
            Transform book = Image("StickerBook", stickers.transform, "sticker_book", new Vector2(-500, 160)).transform;
            stickers.helper = Image("StickerHelper", stickers.transform, "hand", new Vector2(0, -200)).gameObject;
            StickerObject sticker = Ui("Sticker", Ui("Options", stickers.transform, new Vector2(400, -300)).transform).Add<StickerObject>();
            sticker.glow = Ui("Glow", sticker.transform);
            sticker.glow.SetActive(false);
            sticker.image = Image("StickerImage", sticker.transform);
            sticker.unlockedStickerParent = Ui("Unlocked", book).transform;
            sticker.sourceScale = Vector3.one;
            sticker.gameObject.AddComponent<Animator>().AddState("Idle", 0f).AddState("Play", 2f, null, "Idle").AddTransition("Play", null, "Play");
            sticker.gameObject.SetActive(false);
            stickers.stickerTemplate = sticker;

            RewardGift gifts = Ui("GiftReward", parts.canvas.transform).Add<RewardGift>();
            gifts.gameReward = parts.reward;
            GiftObject gift = gifts.giftObject = Ui("Gift", gifts.transform).Add<GiftObject>();
            gift.giftImage = Image("GiftImage", gift.transform);
            gift.giftImage.gameObject.SetActive(false);
            gift.giftAnim = gift.gameObject.AddComponent<Animator>().AddState("Idle", 0f).AddState("Show Gift", 0.5f)
                .AddState("Open Gift", 1f).AddState("Hide Gift", 0.5f).AddTransition("Show Gift", null, "Show Gift")
                .AddTransition("Open Gift", null, "Open Gift").AddTransition("Hide Gift", null, "Hide Gift");
            gift.helper = Image("GiftHelper", gift.transform, "hand", new Vector2(0, -150)).gameObject;
            Button("Accept", gifts.transform, gift.AcceptGift, new Vector2(0, -350));
            return new[] { stickers.gameObject, gifts.gameObject };
        }
    }
}
