/*
 * Fills in the home scene's settings and promotion parts on objects MainScene built first: the
 * OptionPanel above the tray, the MainButton's Panel child, the promo object and the inactive Ads
 * object with its ShowAds. It gives the tray three on/off sliders and link buttons, adds rate-us
 * and no-ads to the bottom panel, then builds the rate, feedback, purchase and promo popups on the
 * canvas. A few small helpers share the work: Clickable makes a button whose sprite matches its
 * name and whose click runs a CustomButton's OnClickHandle, Popup adds a SlidePopup with a
 * Background image, and Swapper gives an image its on and off sprites.
 */
using System.Collections.Generic;
using Ricimi;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The tray's setting sliders and links, the rate-us, no-ads and restore buttons
        /// (behind the hold gate), the rate, mail, purchase and promo popups, and the promos.
        /// </summary>
        static partial void AddSettingsParts(Transform canvas, MainButton buttons, Transform optionTray, GameObject promo)
        {
            // GetComponentInParent checks the tray first, then its parents, reaching the
            // OptionPanel on the tray's parent.
            OptionPanel options = optionTray.GetComponentInParent<OptionPanel>();
            // The sliders stack down the tray at y 200, 100 and 0; each one runs its own option
            // toggle.
            options.soundSlider = SettingSlider(optionTray, "SoundSlider", new Vector2(0, 200), options.ToggleSounds);
            options.musicSlider = SettingSlider(optionTray, "MusicSlider", new Vector2(0, 100), options.ToggleBGMusic);
            options.autoPlaySlider = SettingSlider(optionTray, "AutoplaySlider", new Vector2(0, 0), options.ToggleAutoPlay);

            // The bottom panel from MainButtons; rate-us and no-ads take x 0 and 200, after town
            // and reward at -400 and -200, keeping the 200 spacing.
            Transform panel = buttons.transform.Find("Panel");
            buttons.rateUs = Animator(Clickable<RateUsAnimatorButton>(panel, "RateUsButton", new Vector2(0, 0)).gameObject, "Enter");
            buttons.noAds = Animator(Clickable<NoAdsAnimatorButton>(panel, "NoAdsButton", new Vector2(200, 0)).gameObject, "Enter");
            // Restore goes in the tray under the sliders, not on the bottom panel, but its Enter
            // Animator is still stored on MainButton.
            buttons.restore = Animator(Clickable<RestoreAnimatorButton>(optionTray, "RestoreButton", new Vector2(0, -100)).gameObject, "Enter");
            GoToMarketUrl moreApps = Clickable<GoToMarketUrl>(optionTray, "MoreAppsButton", new Vector2(-150, -200));
            // The more-apps button is set up as a promo with a store id.
            moreApps.type = PromotionType.Promo;
            moreApps.promoId = new PromoID { googleMarketId = "evvinor.kidsapps" };
            Clickable<GoToURL>(optionTray, "PrivacyButton", new Vector2(150, -200)).url = "https://example.com/privacy";

            // Promos goes last and needs the ShowAds that AddAdParts put under Ads; MainScene
            // calls AddAdParts before this method.
            RatePopup(canvas);
            MailPopup(canvas);
            Shop(canvas);
            Promos(canvas, buttons, promo);
        }

        /// <summary>
        /// A ButtonSlider laid out on: background and knob swap between their on and off sprites
        /// on each click, and the click runs the tray's toggle of its setting.
        /// </summary>
        static ButtonSlider SettingSlider(Transform tray, string name, Vector2 position, UnityAction toggle)
        {
            // The background starts without a sprite; Swapper gives it the on sprite.
            Image background = Image(name, tray, null, position);
            ButtonSlider slider = background.gameObject.Add<ButtonSlider>();
            slider.bg = Swapper(background, "SliderOn", "SliderOff");
            slider.button = Swapper(Image("Knob", background.transform), "KnobOn", "KnobOff");
            Button button = background.gameObject.Add<Button>();
            // Listeners run in the order added: the slider flips its sprites first, then the
            // setting toggles.
            button.onClick.AddListener(slider.OnClickHandle);
            button.onClick.AddListener(toggle);
            return slider;
        }

        static SpriteSwapper Swapper(Image image, string onSprite, string offSprite)
        {
            SpriteSwapper swapper = image.gameObject.Add<SpriteSwapper>();
            swapper.enabledSprite = Sprite(onSprite);
            swapper.disabledSprite = Sprite(offSprite);
            // Both background and knob start showing their enabled sprite, so every slider first
            // appears on.
            image.sprite = swapper.enabledSprite;
            return swapper;
        }

        /// <summary>A button whose click runs the CustomButton's OnClickHandle.</summary>
        static T Clickable<T>(Transform parent, string name, Vector2 position) where T : CustomButton
        {
            // The button gets no action here; the handler's OnClickHandle is added once the
            // handler exists.
            Button button = Button(name, parent, null, position);
            // Sprite by the button's name, e.g. "RateUsButton".
            button.GetComponent<Image>().sprite = Sprite(name);
            T handler = button.gameObject.Add<T>();
            button.onClick.AddListener(handler.OnClickHandle);
            return handler;
        }

        static T Popup<T>(Transform canvas, string name) where T : SlidePopup
        {
            T popup = Ui(name, canvas).Add<T>();
            // Every popup gets a child Background image set as m_background.
            popup.m_background = Image("Background", popup.transform);
            return popup;
        }

        static void RatePopup(Transform canvas)
        {
            RateUsPanel rate = Popup<RateUsPanel>(canvas, "RatePanel");
            Label("Message", rate.transform, "Please rate us in the store!");
            // Rate and later sit side by side at x ±200; the close button sits in the top-right
            // corner.
            Button("RateNow", rate.transform, rate.OnRate, new Vector2(200, -200));
            Button("RateLater", rate.transform, rate.OnLater, new Vector2(-200, -200));
            Button("RateClose", rate.transform, rate.OnCornerClose, new Vector2(400, 250));
        }

        /// <summary>The feedback popup with its questions (the last option of each is "other").</summary>
        static void MailPopup(Transform canvas)
        {
            MailUsPanel mail = Popup<MailUsPanel>(canvas, "MailPanel");
            mail.mailTo = "feedback@example.com";
            mail.feedback = new GameData.FeedbackData
            {
                Questions = new List<GameData.FeedbackQuestion>
                {
                    new GameData.FeedbackQuestion("What does your child like most?", new List<string> { "Games", "Songs", "Colouring", "Other" }),
                    new GameData.FeedbackQuestion("What should we improve?", new List<string> { "More games", "More songs", "Fewer ads", "Other" })
                }
            };
            // The question label starts empty.
            mail.questionText = Label("Question", mail.transform, "", new Vector2(0, 250));
            mail.optionLabels = new Text[3];
            mail.optionMarks = new Image[3];
            for (int i = 0; i < 3; i++)
            {
                // A copy per pass: a lambda that captured i itself would see the shared loop
                // variable, which is 3 once the loop ends, for every button.
                int index = i;
                // The three answer buttons step down by 100: y 150, 50 and -50.
                Button answer = Button("Answer" + (i + 1), mail.transform, () => mail.ToggleOption(index), new Vector2(0, 150 - i * 100));
                // The button's own Image serves as the answer's mark.
                mail.optionMarks[i] = answer.GetComponent<Image>();
                mail.optionLabels[i] = Label("Text", answer.transform);
            }
            // The free-text field for "other" sits below the answers.
            mail.otherText = Ui("OtherText", mail.transform, new Vector2(0, -150)).Add<InputField>();
            Button("MailNext", mail.transform, mail.OnNext, new Vector2(200, -300));
            Button("MailLater", mail.transform, mail.OnLater, new Vector2(-200, -300));
        }

        /// <summary>The purchase panel: the no-ads item, an extra remove-ads button, close.</summary>
        static void Shop(Transform canvas)
        {
            PurchasePanel shop = Popup<PurchasePanel>(canvas, "PurchasePanel");
            shop.purchaseButtonsParent = Ui("Items", shop.transform).GetComponent<RectTransform>();
            PurchaseButton noAds = Ui("NoAdsItem", shop.purchaseButtonsParent).Add<PurchaseButton>();
            noAds.itemText = Label("Name", noAds.transform, "Remove Ads", new Vector2(0, 100));
            noAds.bonusText = Label("Bonus", noAds.transform, "Forever", new Vector2(0, 50));
            noAds.priceText = Label("Price", noAds.transform);
            // The bonus label is the only extra-info object.
            noAds.extraInfoObj = new[] { noAds.bonusText.gameObject };
            Button("Buy", noAds.transform, noAds.OnClickHandle, new Vector2(0, -100));
            shop.noads = noAds;
            // The buy button and this offer both call noAds.OnClickHandle, so both start the same
            // purchase.
            shop.extraRemoveAdsButton = Button("RemoveAdsOffer", shop.transform, noAds.OnClickHandle, new Vector2(0, -300)).gameObject;
            Button("PurchaseClose", shop.transform, shop.Close, new Vector2(400, 250));
        }

        /// <summary>The local promo (icon, panel, parental hold), the round promo and the promo popup.</summary>
        static void Promos(Transform canvas, MainButton buttons, GameObject promo)
        {
            LocalPromo local = promo.Add<LocalPromo>();
            // includeInactive is true because MainScene leaves Ads inactive; without it the lookup
            // would miss the ShowAds.
            local.ads = canvas.Find("Ads").GetComponentInChildren<ShowAds>(true);
            local.promoIcon = Button("LocalPromoIcon", promo.transform, local.ClickIcon, new Vector2(-860, 0)).GetComponent<Image>();
            local.promoPanel = Ui("LocalPromoPanel", promo.transform).Add<RawImage>();
            local.promoButton = Button("PromoButton", local.promoPanel.transform, null, new Vector2(0, -300));
            // One timer image is held by both LocalPromo and PromoParental.
            local.parentalTimer = Image("ParentalTimer", local.promoPanel.transform, null, new Vector2(0, -400));
            local.parental = Ui("PromoParental", local.promoPanel.transform).Add<PromoParental>();
            local.parental.timer = local.parentalTimer;
            local.parental.speed = 1f;
            local.parental.thing = Ui("ParentalHold", local.parental.transform);
            // Two local promo items, each with an icon and a banner from LocalPromoItem.
            local.promo = new[] { LocalPromoItem("evvinor.numbers", "PromoNumbers"), LocalPromoItem("evvinor.rhymes", "PromoRhymes") };

            RoundPromoPanel round = Go("RoundPromoPanel", promo.transform).Add<RoundPromoPanel>();
            // The round promo's clickable image sits on the promo object at the right edge, not
            // under the RoundPromoPanel, and its Enter Animator goes to MainButton.
            round.roundPromoImage = Button("RoundPromo", promo.transform, round.OnClickHandle, new Vector2(860, 0)).GetComponent<Image>();
            buttons.roundPromo = Animator(round.roundPromoImage.gameObject, "Enter");
            round.mainImage = Image("Splash", round.roundPromoImage.transform);
            round.allPromoData = new[] { RoundPromoItem("evvinor.coloring", "RoundColoring"), RoundPromoItem("evvinor.puzzles", "RoundPuzzles") };

            PromoHandler popup = Popup<PromoHandler>(canvas, "PromoPopup");
            popup.image = Button("PromoImage", popup.transform, popup.OnClickHandle).GetComponent<Image>();
            Button("PromoClose", popup.transform, popup.Close, new Vector2(400, 250));
            // The popup has one promo with one image.
            popup.promos = new[] { new PromoInfo { promoId = new PromoID { googleMarketId = "evvinor.stories" }, images = new List<Sprite> { Sprite("PromoStories") } } };
        }

        static Promo LocalPromoItem(string marketId, string name)
        {
            // The icon sprite is named after the item, and the banner is a new 4 × 4 texture named
            // the item name plus "Banner".
            return new Promo { marketID = marketId, icon = Sprite(name), image = new Texture2D(4, 4) { name = name + "Banner" } };
        }

        static RoundPromoInfo RoundPromoItem(string marketId, string name)
        {
            // The splash sprite adds "Splash" to the name, e.g. "RoundColoring" gives
            // "RoundColoringSplash".
            return new RoundPromoInfo { marketId = marketId, iconSprite = Sprite(name), splashImage = new[] { Sprite(name + "Splash") } };
        }
    }
}
