/*
 * Checks when the app shows ads by starting it through the shared test host, running text commands
 * such as "load Songs" or "click abc_song", and reading back the printed lines that begin with "ad
 * ". The first Launch shows no ads, while later starts via Relaunch do, and config passed to
 * Remote is in effect on the following Relaunch. AdLines, OneAtATime and Texture turn the printed
 * log and the scene's RawImages into plain values that the facts compare.
 */
using System;
using System.Linq;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Relations.Shared;

namespace Tests
{
    /// <summary>Ads through AdManager and the ad SDK stand-ins.</summary>
    public class AdsTests : SongsTest
    {
        /// <summary>
        /// Splits the log on '\n' only, so each kept line is trimmed to drop a trailing "\r" before
        /// the exact string comparisons below.
        /// </summary>
        static string[] AdLines(string printed) => printed.Split('\n').Where(l => l.StartsWith("ad ")).Select(l => l.Trim()).ToArray();

        /// <summary>Each ad shown after the first follows the hiding of the one before.</summary>
        static void OneAtATime(string[] lines)
        {
            // Starts at 1 so each line is compared with the one before it. Two "ad shown" lines in
            // a row mean no hide was printed between them. The failure message carries every ad
            // line.
            for (int i = 1; i < lines.Length; i++)
                Assert.False(lines[i].StartsWith("ad shown") && lines[i - 1].StartsWith("ad shown"), string.Join("\n", lines));
        }

        /// <summary>
        /// Gives null for a disabled RawImage, so "?.name" lets a check tell a hidden unit apart
        /// from one showing a texture.
        /// </summary>
        static Texture Texture(string name) => Find(name).GetComponent<RawImage>().enabled ? Find(name).GetComponent<RawImage>().texture : null;

        [Fact]
        public void BannersShowFromTheSecondLaunchOneAtATime()
        {
            // On the very first start no ad line is printed, even across two scene loads.
            Assert.Empty(AdLines(Launch() + Run("load Songs", "load Trivia")));
            string printed = Relaunch();
            Assert.Equal("ad shown: adincube banner Bottom", AdLines(printed).Last());
            foreach (string scene in new[] { "Songs", "Trivia", "MainScene" })
            {
                string loaded = Run("load " + scene);
                Assert.Equal("ad shown: adincube banner Bottom", AdLines(loaded).Last());
                // Collects the output of every load so that OneAtATime checks the whole sequence,
                // not just one scene.
                printed += loaded;
            }
            OneAtATime(AdLines(printed));
        }

        [Fact]
        public void NoBannerWhenTheRemoteListOrAPurchaseTurnsAdsOff()
        {
            Launch();
            foreach (string list in new[] { "3.20", "1.0-all", "1.0-3.21" })
            {
                // With each list in turn, the banner is expected after the relaunch only for
                // "1.0-3.21"; the other two lists must keep it off.
                Remote("{\"no_ads_app_list\":\"" + list + "\"}");
                Assert.Equal(list == "1.0-3.21", AdLines(Relaunch()).Contains("ad shown: adincube banner Bottom"));
            }
            // A recorded "no_ads" purchase must silence every ad line, both on start and on
            // loading another scene.
            SoomlaHandler.MarkBoughtForTest("no_ads");
            Assert.Empty(AdLines(Relaunch() + Run("load Trivia")));
        }

        /// <summary>The third play of the songs shows a full-screen ad first; the song plays when it closes and the partial ad comes back.</summary>
        [Fact]
        public void SongsShowAFullScreenAdBeforeTheThirdPlay()
        {
            Online("\"greedy_game_enable\":true,");
            // A downloaded song and the enabled GreedyGame flag are set up before the first start,
            // and the two starts give the relaunched state where ads are allowed.
            Downloaded("abc_song", 10);
            Launch();
            Relaunch();
            Run("load Songs", "click abc_song");
            Assert.Equal("greedygame float-2709", Texture("FloatingAd")?.name);
            // The second play shows no interstitial; only the third does.
            Assert.DoesNotContain("interstitial", Run("click abc_song"));

            Assert.Contains("ad shown: adincube interstitial", Run("click abc_song"));
            // After the interstitial the player is in the PLAYING state and the floating unit
            // again holds its GreedyGame texture.
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());
            Assert.Equal("greedygame float-2709", Texture("FloatingAd")?.name);
        }

        /// <summary>A game's third completed round shows an interstitial; the round goes on.</summary>
        [Fact]
        public void ThirdRoundOfAGameShowsAnInterstitial()
        {
            Launch();
            Relaunch();
            Run("load Trivia", "wait 1");
            for (int round = 1; round <= 3; round++)
            {
                // The heading reads "Find X". The correct picture is the one of Picture1 to
                // Picture3 whose sprite name is X. First throws if none matches, which fails the
                // round.
                string want = Find("Heading").GetComponent<Text>().text.Substring("Find ".Length);
                int right = Enumerable.Range(1, 3).First(i => Find("Picture" + i).GetComponent<SpriteRenderer>().sprite.name == want);
                string printed = Run("click Picture" + right, "wait 5");
                // Only the third round's output contains the interstitial line.
                Assert.Equal(round == 3, printed.Contains("ad shown: adincube interstitial"));
            }
            // Next still exists after the ad, so the game flow carried on.
            Assert.NotNull(Find("Next"));
        }

        [Fact]
        public void InterstitialsComeAtMostOncePerTenSecondsAndRunTheirCallback()
        {
            Launch();
            Relaunch();
            // The log length before the loop marks where this fact's own output begins, so earlier
            // ad lines are not counted.
            int calls = 0, mark = output.ToString().Length;
            foreach (string wait in new[] { "9.2", "0.5", "0" })
            {
                // Three interstitial requests are made, with waits of 9.2 s and then 0.5 s between
                // them. Two are expected to show, and the callback is expected to run exactly
                // twice.
                AdManager.ShowAdT<IInterstitialTag, Action>(() => calls++);
                Run("wait " + wait);
            }
            Assert.Equal(2, AdLines(output.ToString().Substring(mark)).Count(l => l == "ad shown: adincube interstitial"));
            Assert.Equal(2, calls);
        }

        [Fact]
        public void GreedyGameUnitsTakeTexturesAndTheTopFloatingUnitShows()
        {
            Launch();
            Relaunch();
            Run("load Memory");
            // Without the remote flag, the Memory tile ad stays disabled.
            Assert.False(Find("MemoryTileAd").GetComponent<SpriteRenderer>().enabled);

            Remote("{\"greedy_game_enable\":true}");
            Relaunch();
            Run("load Memory");
            SpriteRenderer tileAd = Find("MemoryTileAd").GetComponent<SpriteRenderer>();
            Assert.True(tileAd.enabled);
            Assert.Equal("greedygame unit-3723", tileAd.sprite.name);

            Run("load MainScene");
            Assert.Equal("greedygame float-2704", Texture("AdImage")?.name);
            Assert.Equal("greedygame unit-3748", Texture("NativeAd")?.name);

            // On the help screen the floating unit takes a different unit's texture and AdImage is
            // hidden. Tapping the floating unit opens that unit's engagement window.
            Run("click HelpButton");
            Assert.Equal("greedygame float-2705", Texture("FloatingAd")?.name);
            Assert.False(Active("AdImage"));
            Assert.Contains("ad shown: greedygame engagement window float-2705", Run("click FloatingAd"));
            // After closing and waiting half a second, AdImage is back with its own unit.
            Run("click Close", "wait 0.5");
            Assert.Equal("greedygame float-2704", Texture("AdImage")?.name);
            Assert.Contains("ad shown: greedygame engagement window float-2704", Run("click AdImage"));

            // Once no campaign is available, Refresh falls back to the adincube banner, hides
            // AdImage and leaves NativeAd without a texture.
            GreedyGameAgent.CampaignAvailable = false;
            AdManager.Refresh();
            Assert.Contains("ad shown: adincube banner Bottom", Run("wait 0.5"));
            Assert.False(Active("AdImage"));
            Assert.Null(Texture("NativeAd"));
        }
    }
}
