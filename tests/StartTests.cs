/*
 * Checks launching and moving around MainScene: the tutorial on a first launch, scene changes
 * through bubbles and back, the hold gate on Escape, and the taps on world objects, wallpaper,
 * help, options and the helper hand. Lines trims every printed line so that Assert.Contains
 * matches a whole command such as quit rather than a substring. Some checks call the scene's
 * singletons directly instead of going through typed commands.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The start: launching, moving between scenes, quitting, the main scene's life.</summary>
    public class StartTests : GameTest
    {
        /// <summary>
        /// Trimming each line lets Assert.Contains match an exact printed line, so a quit must
        /// appear on its own line.
        /// </summary>
        static string[] Lines(string printed) => printed.Split('\n').Select(l => l.Trim()).ToArray();

        [Fact]
        public void FirstLaunchShowsTheTutorialOnceAndStoresTheVersion()
        {
            Launch();
            Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
            // The first launch stores version 320 and writes no sticker or gift data file.
            Assert.Equal(320, PlayerPrefs.GetInt("GameVersion"));
            Assert.False(File.Exists(dataPath + "/sticker.dat") || File.Exists(dataPath + "/gift.dat"));
            // The tutorial opens on its first screen with no Previous button, and Ads appears only
            // after the tutorial is closed.
            Assert.NotNull(Find("TutorialPanel"));
            Assert.Null(Find("TutorialPrevious"));
            Assert.Null(Find("Ads"));

            Run("click TutorialNext", "wait 1");
            // One Next makes currentScreen 2; Previous goes back to the first screen, where
            // Previous is hidden again.
            Assert.Equal(2, Find("Tutorial").GetComponent<TutorialScript>().currentScreen);
            Run("click TutorialPrevious", "wait 1");
            Assert.Null(Find("TutorialPrevious"));
            Run("click TutorialClose");
            Assert.Null(Find("TutorialPanel"));
            Assert.NotNull(Find("Ads"));

            Relaunch();
            // The tutorial shows only once per install, not again on the next launch.
            Assert.Null(Find("TutorialPanel"));
        }

        [Fact]
        public void BubbleLoadsItsSceneAndBackReturnsToTheKeptScrollPosition()
        {
            Launch();
            // The drag and four-second wait let the scroll settle; a position past 0.1 shows it
            // really moved.
            Run("drag Scroll 300 540", "wait 4");
            float scrolled = Find("Scroll").GetComponent<ScrollRect>().horizontalNormalizedPosition;
            Assert.True(scrolled > 0.1f);

            string printed = Run("click BlocksBubble", "wait 1");
            Assert.Contains("play Blocks", Lines(printed));
            Assert.Equal("Blocks", SceneManager.GetActiveScene().name);
            Run("key Escape", "wait 1");
            Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
            // Escape from Blocks returns to MainScene with the scroll position kept to three
            // decimal places.
            Assert.Equal(scrolled, Find("Scroll").GetComponent<ScrollRect>().horizontalNormalizedPosition, 3);

            // The in-game Back button returns to MainScene in the same way.
            Run("click BlocksBubble", "wait 1", "click GameUI/Back", "wait 1");
            Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void EscapeOpensTheHoldGateAndOnlyAFullHoldQuits()
        {
            Launch();
            Run("key Escape");
            Assert.NotNull(Find("HoldButton"));
            // A press released before the two-second hold is up does not quit and leaves the gate
            // open.
            string printed = Run("down HoldButton", "up HoldButton", "wait 2");
            Assert.DoesNotContain("quit", Lines(printed));
            Assert.NotNull(Find("HoldButton"));

            // Holding for the full two seconds prints quit and sets QuitRequested.
            printed = Run("down HoldButton", "wait 2");
            Assert.Contains("quit", Lines(printed));
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void MainSceneObjectsPanelsAndHelperRespondToTheChild()
        {
            Launch();
            Run("click TutorialClose", "wait 4", "load MainScene");   // toured: the boat stands where the scene put it
            Transform boat = Find("Boat").transform;
            // Tapping the boat plays its horn and moves it; four seconds later it is back at its
            // start.
            Vector3 start = boat.localPosition;
            Assert.Contains("play BoatHorn", Lines(Run("click Boat", "wait 1")));
            Assert.NotEqual(start, boat.localPosition);
            Run("wait 4");
            Assert.Equal(start, boat.localPosition);

            Animator windmill = Find("Windmill").GetComponent<Animator>();
            Run("click Windmill");
            // A tap enables the windmill's animator, and after five seconds it is disabled again.
            Assert.True(windmill.enabled);
            Run("wait 5");
            Assert.False(windmill.enabled);
            // A world object may carry no animator; it still answers a tap.
            StaticObject rock = new GameObject("Rock").AddComponent<StaticObject>();
            rock.clip = windmill.GetComponent<StaticObject>().clip;
            // The Button's click is wired to OnInteract by hand so the host's click reaches it; it
            // plays the borrowed windmill clip.
            rock.gameObject.AddComponent<Button>().onClick.AddListener(rock.OnInteract);
            Assert.Contains("play Windmill", Lines(Run("click Rock", "wait 5")));

            WallpaperHandler wallpaper = WallpaperHandler.instance;
            // Twenty wallpaper changes must yield more than one foreground sprite, and the colors
            // must equal one style's darker and lighter pair.
            var seen = Enumerable.Range(0, 20).Select(_ => { wallpaper.ChangeWallpaper(); return wallpaper.foreground.sprite.name; }).Distinct();
            Assert.True(seen.Count() > 1);
            Assert.Contains(wallpaper.colorStyle, s => s.darker == wallpaper.foreground.color && s.lighter == wallpaper.background.color);

            Run("click HelpButton");
            Assert.StartsWith("A learning app", Find("InfoBox(Clone)/Message").GetComponent<Text>().text);
            Run("click InfoBox(Clone)/Close");
            Assert.Null(Find("InfoBox(Clone)"));

            // The options tray starts open, and each click on OptionsButton toggles it.
            Assert.True(OptionPanel.Instance.IsTrayOpen());
            Run("click OptionsButton");
            Assert.False(OptionPanel.Instance.IsTrayOpen());
            Run("click OptionsButton");
            Assert.True(OptionPanel.Instance.IsTrayOpen());

            Helper2D helper = Find("MainAppInput").GetComponent<MainAppInput>().helper;
            // The hand shows for MainScene until RemoveHelper drops that key, after which
            // ShowHelper shows nothing.
            helper.ShowHelper("MainScene", false);
            Assert.NotNull(Find("Hand"));
            HelperManager.Instance.RemoveHelper("MainScene");
            helper.ShowHelper("MainScene", false);
            Assert.Null(Find("Hand"));
            // A helper shown for Bubbles is gone once a bubble loads another scene, leaving no
            // active helpers.
            helper.ShowHelper("Bubbles", false);
            Run("click BlocksBubble", "wait 1");
            Assert.Empty(HelperManager.Instance.ActiveHelpers);
        }
    }
}
