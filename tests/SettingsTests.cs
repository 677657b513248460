/*
 * Checks the settings toggles, the rating prompt and its feedback mail, the remove-ads purchase
 * and the promotions, mostly across relaunches. Session(n) fakes the launch count through
 * PlayerPrefs before relaunching, so prompts that depend on the session number can be reached
 * directly. Gate clicks a button that sits behind the hold gate and then holds the gate for two
 * seconds. Prefs and saved data survive every relaunch within one test, so a later session sees
 * the choices made in earlier ones.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Settings, rating and feedback, the remove-ads purchase, promotions.</summary>
    public class SettingsTests : GameTest
    {
        static string Text(string name) => Find(name).GetComponent<Text>().text;
        static string SpriteOf(string name) => Find(name).GetComponent<Image>().sprite.name;
        /// <summary>
        /// Looked up again on every access, so after a relaunch it reads the new scene's music
        /// source.
        /// </summary>
        static AudioSource Music => Find("BackGroundMusic").GetComponent<AudioSource>();

        /// <summary>Relaunches as the n-th session.</summary>
        string Session(int n)
        {
            // The launch counts itself, so storing n - 1 makes it session n; e.g. Session(3)
            // stores 2.
            PlayerPrefs.SetInt("session_count", n - 1);
            return Relaunch();
        }

        /// <summary>Clicks a button behind the hold gate and holds the gate through.</summary>
        string Gate(string button) => Run("click " + button, "down HoldButton", "wait 2");

        [Fact]
        public void SoundMusicAndAutoplayTogglesAreKeptAfterARestart()
        {
            Launch();
            Run("click TutorialClose");
            // Turning music off stops the background music, and the setting still holds after
            // Relaunch.
            Assert.Contains("play ButtonClick", Run("click MusicSlider"));
            Assert.False(Music.isPlaying);
            Run("click SoundSlider", "click AutoplaySlider");
            // With sound off, opening help plays no PlopIn.
            Assert.DoesNotContain("play PlopIn", Run("click HelpButton", "click InfoBox(Clone)/Close"));

            Relaunch();
            Assert.False(Music.isPlaying);
            Assert.False(UserSettings.Instance.GetAutoPlayVal());
            Assert.Equal("SliderOff", SpriteOf("SoundSlider"));
            Assert.Equal("KnobOff", SpriteOf("SoundSlider/Knob"));
            Assert.DoesNotContain("play PlopIn", Run("click HelpButton", "click InfoBox(Clone)/Close"));

            Run("click SoundSlider", "click MusicSlider");
            Assert.Equal("SliderOn", SpriteOf("SoundSlider"));
            Assert.Equal("KnobOn", SpriteOf("MusicSlider/Knob"));
            Assert.True(Music.isPlaying);
            Assert.Contains("play PlopIn", Run("click HelpButton"));
        }

        [Fact]
        public void RatingYesOpensTheStoreAndNoSendsTheAnswersByMail()
        {
            Launch();
            // There is no rating button on the first session; by session 3 it is shown.
            Assert.Null(Find("RateUsButton"));
            Session(3);
            Gate("RateUsButton");
            Assert.Equal("Do you like our app?", Text("DialogBox(Clone)/Message"));
            // Answering Option2 leads to the improvement question, and Option1 there opens the
            // mail panel.
            Run("click Option2");
            Assert.Equal("Please help us improve?", Text("DialogBox(Clone)/Message"));
            Run("click Option1");
            Assert.Equal("What does your child like most?", Text("MailPanel/Question"));
            Run("click Answer2", "type OtherText Cats", "click MailNext");
            Assert.Equal("Fewer ads", Text("Answer3/Text"));
            // Answer1 is clicked twice on the second page, which toggles it off again and leaves
            // only Answer3; the first page gives two items, Answer2 and the typed other text.
            string mail = Run("click Answer1", "click Answer3", "click Answer1", "click MailNext")
                .Split('\n').Single(l => l.StartsWith("open mailto:")).Trim();
            // The mail line is URL-decoded before comparing, so the expected body reads as plain
            // text.
            Assert.Equal("open mailto:feedback@example.com?subject=Feedback&body=What does your child like most?\n  - Songs \n  - Cats \n"
                + "What should we improve?\n  - Fewer ads \n", Uri.UnescapeDataString(mail));
            Assert.Null(Find("MailPanel"));
            Assert.Null(Find("RateUsButton"));

            // After feedback at session 3 the button is absent at session 32 but back at 33,
            // thirty sessions later.
            Session(32);
            Assert.Null(Find("RateUsButton"));
            Relaunch();
            Gate("RateUsButton");
            Run("click Option1");
            Assert.Contains("open market://details?id=evvinor.rhymes", Run("click RateNow"));
            Assert.Null(Find("RateUsButton"));
            // Once the store was opened through RateNow, the button does not come back, checked as
            // late as session 80.
            Session(80);
            Assert.Null(Find("RateUsButton"));
        }

        [Fact]
        public void ClosingOrRatingLaterMovesThePromptTwentySessionsOn()
        {
            Launch();
            Session(3);
            Gate("RateUsButton");
            Run("click Close");
            // Closing at session 3 hides the button until session 23; Rate later at 23 hides it
            // until 43.
            Session(22);
            Assert.Null(Find("RateUsButton"));
            Relaunch();
            Gate("RateUsButton");
            Run("click Option1", "click RateLater");
            Assert.Null(Find("RatePanel"));
            Assert.Null(Find("RateUsButton"));
            Session(42);
            Assert.Null(Find("RateUsButton"));
            Relaunch();
            Assert.NotNull(Find("RateUsButton"));
        }

        [Fact]
        public void BillingBuysNothingUntilATestMarksTheItemBought()
        {
            Launch();
            Run("click TutorialClose");
            Gate("NoAdsButton");
            Assert.Equal("$1.99", Text("NoAdsItem/Price"));
            // Buy changes nothing on its own: the price still shows and Buy stays interactable,
            // even after restore.
            Run("click Buy");
            Gate("RestoreButton");
            Assert.Equal("$1.99", Text("NoAdsItem/Price"));
            Assert.True(Find("NoAdsItem/Buy").GetComponent<Button>().interactable);

            // With ads still on, a relaunch shows an ad, the remove-ads and promo buttons, and the
            // install dialog.
            Assert.Contains("ad shown", Relaunch());
            Assert.NotNull(Find("NoAdsButton"));
            Assert.NotNull(Find("LocalPromoIcon"));
            Assert.NotNull(Find("RoundPromo"));
            Assert.StartsWith("Thank you for installing", Text("DialogBox(Clone)/Message"));
            // With the item marked bought, dismissing the dialog with Option2 shows the purchase:
            // the price reads Purchased, Buy is disabled and the offer is gone.
            SoomlaHandler.MarkBoughtForTest("no_ads");
            Run("click Option2");
            Assert.Equal("Purchased", Text("NoAdsItem/Price"));
            Assert.False(Find("NoAdsItem/Buy").GetComponent<Button>().interactable);
            Assert.Null(Find("RemoveAdsOffer"));

            // With the item bought, the next launch shows no ad, no remove-ads button and no
            // promos.
            Assert.DoesNotContain("ad shown", Relaunch());
            Assert.Null(Find("NoAdsButton"));
            Assert.Null(Find("LocalPromoIcon"));
            Assert.Null(Find("RoundPromo"));
        }

        [Fact]
        public void PromosRotateOpenTheMarketAndPopUpOnEvenSessionsOnly()
        {
            Launch();
            Session(3);
            Assert.Null(Find("PromoPopup"));
            Assert.Null(Find("DialogBox(Clone)"));
            // After six seconds the local promo icon has changed and the round promo has moved to
            // its next sprite.
            Assert.Equal("RoundColoring", SpriteOf("RoundPromo"));
            string icon = SpriteOf("LocalPromoIcon");
            Run("wait 6");
            Assert.NotEqual(icon, SpriteOf("LocalPromoIcon"));
            Assert.Equal("RoundPuzzles", SpriteOf("RoundPromo"));

            Run("click LocalPromoIcon");
            string shown = Find("LocalPromoPanel").GetComponent<RawImage>().texture.name;
            // The banner that happens to be shown decides which store page the button is expected
            // to open.
            string market = shown == "PromoRhymesBanner" ? "rhymes" : "numbers";
            Assert.Contains("open market://details?id=evvinor." + market, Run("click PromoButton"));
            Assert.Null(Find("LocalPromoPanel"));
            Run("key Escape");   // the closed promo leaves back to its quit gate
            Assert.NotNull(Find("GatePanel"));
            Run("click GateClose");
            Assert.Contains("open market://details?id=evvinor.kidsapps", Run("click MoreAppsButton"));
            Assert.Contains("open https://example.com/privacy", Run("click PrivacyButton"));

            // The popup appears on even sessions only: absent at 3 and 5, shown at 4, and absent
            // at 6 once the item is bought.
            Session(4);
            Assert.Contains("open market://details?id=evvinor.stories", Run("click PromoImage"));
            Run("click PromoClose");
            Assert.Null(Find("PromoPopup"));
            Relaunch();
            Assert.Null(Find("PromoPopup"));
            SoomlaHandler.MarkBoughtForTest("no_ads");
            Session(6);
            Assert.Null(Find("PromoPopup"));
        }
    }
}
