using UnityEngine;
using UnityEngine.UI;
using NSReward;
using ZaltaRel.Ads.Properties;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// What every mini-game scene holds besides its own game: adds to the game's GameObject the parts
        /// Game.Awake finds there (ISparkle, ICoin, IWin, IReward, and the IAd that GameReward hides) and
        /// builds their scene objects on the game's canvas, which it returns. Call it after adding the
        /// game and its GameAssets.
        /// </summary>
        public static Transform GameParts(GameObject gameObject)
        {
            Game game = gameObject.GetComponent<Game>();
            Transform ui = Canvas("GameUI").transform;

            // Escape and the back button go home (GameInput).
            GameInput input = Go("GameInput").Add<GameInput>();
            Button("Back", ui, input.OnEscapePress, new Vector2(-860, 440));
            game.next = Button("Next", ui, game.Next, new Vector2(860, -440)).gameObject;

            // Sparkle: one particle effect moved to where the child got it right.
            GameObject effect = Go("SparkleEffect", gameObject.transform);
            effect.SetActive(false);
            gameObject.Add<Sparkle>().effect = effect.Add<ParticleSystem>();

            // Coins: the count, its animation and sound; tapping the coin opens the town.
            GameCoins coins = gameObject.Add<GameCoins>();
            Button coin = Button("Coins", ui, coins.TakeMeToTown, new Vector2(760, 440));
            coins.coinText = Label("CoinText", coin.transform, "0", new Vector2(60, 0));
            coins.anim = coin.gameObject.Add<Animation>();
            coins.anim.AddClip(new AnimationClip { name = "Coin", length = 0.5f }, "Coin");

            // Confetti: the celebration of the win popup and of an accepted reward.
            GameObject confetti = Go("Confetti", gameObject.transform);
            ConfettiParticleController celebration = confetti.Add<ConfettiParticleController>();
            celebration.brightEffect = new ParticleSystem[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject bright = Go("Bright" + (i + 1), confetti.transform);
                bright.SetActive(false);
                celebration.brightEffect[i] = bright.Add<ParticleSystem>();
            }
            WinPopup(gameObject, ui, celebration);

            // Ad banner (IAd): GameReward hides it while a reward shows.
            gameObject.Add<ShowAds>().adtype = AdType.Banner_Bottom;

            // Reward: rotates over its modules on the game's assets, celebrating with the confetti.
            GameReward reward = gameObject.Add<GameReward>();
            reward.celebrateGO = confetti;
            reward.rewardGO = RewardModules(ui, reward);
            return ui;
        }

        /// <summary>
        /// The win popup on the canvas (its glows are the first two children of its first child, as
        /// Win.Start reads them) and the Win on owner that opens it, celebrating with confetti.
        /// </summary>
        static void WinPopup(GameObject owner, Transform ui, ConfettiParticleController confetti)
        {
            GameObject popup = Ui("WinPopup", ui);
            GameObject rays = Ui("Rays", popup.transform);
            Ui("Glow1", rays.transform).SetActive(false);
            Ui("Glow2", rays.transform).SetActive(false);
            Image("WinStar", popup.transform, "win_star");
            NativeAd(popup.transform, AdServers.GreedyGameAds.AdConstants.Ads.WIN_PANEL_N, new Vector2(0, -300));
            Win win = owner.Add<Win>();
            win.popup = popup;
            win.winpopup = popup.Add<Animator>().AddState("Open", 1f).AddState("Close", 1f).AddTransition("Close", null, "Close");
            win.particleManagr = confetti;
            popup.SetActive(false);
        }

        /// <summary>
        /// The reward modules the GameReward rotates over, on the game's canvas: the sticker offer (a
        /// sticker dragged into the book on the left unlocks) and the gift (tap to open, Accept to go on).
        /// </summary>
        static GameObject[] RewardModules(Transform ui, GameReward reward)
        {
            RewardSticker stickers = Ui("StickerReward", ui).Add<RewardSticker>();
            stickers.reward = reward;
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

            RewardGift gifts = Ui("GiftReward", ui).Add<RewardGift>();
            gifts.gameReward = reward;
            GiftObject gift = gifts.giftObject = Ui("Gift", gifts.transform).Add<GiftObject>();
            gift.giftImage = Image("GiftImage", gift.transform);
            gift.giftImage.gameObject.SetActive(false);
            gift.giftAnim = gift.gameObject.AddComponent<Animator>().AddState("Idle", 0f).AddState("Show Gift", 0.5f)
                .AddState("Open Gift", 1f).AddState("Hide Gift", 0.5f).AddTransition("Show Gift", null, "Show Gift")
                .AddTransition("Open Gift", null, "Open Gift").AddTransition("Hide Gift", null, "Hide Gift");
            gift.helper = Image("GiftHelper", gift.transform, "hand", new Vector2(0, -150)).gameObject;
            Button("Accept", gifts.transform, gift.AcceptGift, new Vector2(0, -350));
            FloatingAd(gifts.transform, AdServers.GreedyGameAds.AdConstants.Ads.REWARD_GIFT_PANEL_C, new Vector2(0, -480));
            return new[] { stickers.gameObject, gifts.gameObject };
        }
    }
}
