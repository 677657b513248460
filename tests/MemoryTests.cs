/*
 * Drives the Memory scene by tapping tiles through the host's indexed click command, where #n
 * picks the n-th tile clone. Tiles() collects the active tile clones from every game object, and
 * two tiles count as partners when their SpriteRenderer sprites are the same. Solve repeats "tap
 * the first tile, then its partner" until no tile is left, waiting 0.6 s after each pair so the
 * match can resolve before the list is read again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The Memory game.</summary>
    public class MemoryTests : GameTest
    {
        /// <summary>
        /// Any one of these wrong-answer clip names is accepted.
        /// </summary>
        const string Wrong = "play (WrongSound|Try again|Oops)";

        /// <summary>
        /// Only active clones count, so matched tiles that are hidden or destroyed drop out; the
        /// Unity bool check also skips destroyed objects.
        /// </summary>
        static List<GameObject> Tiles() =>
            EngineHost.AllGameObjects.Where(g => g && g.activeInHierarchy && g.name == "MemoryTile(Clone)").ToList();

        static Sprite Picture(GameObject tile) => tile.GetComponent<SpriteRenderer>().sprite;

        /// <summary>
        /// The host's click syntax is one-based, so index 0 becomes #1.
        /// </summary>
        static string Tap(int i) => "click MemoryTile(Clone)#" + (i + 1);

        /// <summary>Taps the first tile and its partner until none is left.</summary>
        string Solve()
        {
            string said = "";
            for (List<GameObject> t = Tiles(); t.Count > 0; t = Tiles())
                said += Run(Tap(0), Tap(t.FindIndex(1, g => Picture(g) == Picture(t[0]))), "wait 0.6");
            return said;
        }

        static void AssertLayout(int count)
        {
            // A level of count tiles passes when no two tiles share a position and every picture
            // appears an even number of times, so every tile has a partner.
            List<GameObject> tiles = Tiles();
            Assert.Equal(count, tiles.Count);
            Assert.Equal(count, tiles.Select(g => g.transform.localPosition).Distinct().Count());
            Assert.All(tiles.GroupBy(Picture), pair => Assert.True(pair.Count() % 2 == 0));
        }

        [Fact]
        public void MatchingPairsGo_LastPairCompletes_LevelsGrow()
        {
            Launch();
            Run("load Memory", "wait 1");
            AssertLayout(4);
            List<GameObject> tiles = Tiles();
            int partner = tiles.FindIndex(1, g => Picture(g) == Picture(tiles[0]));

            // An open tile can't be tapped again, so it never matches itself.
            Assert.Contains("play ButtonClick", Run(Tap(0)));
            // A second tap on the tile that is already open plays nothing and removes nothing.
            Assert.DoesNotContain("play", Run(Tap(0), "wait 0.6"));
            Assert.Equal(4, Tiles().Count);

            string said = Run(Tap(partner), "wait 0.6");
            Assert.Matches("play (CorrectSound|Correct|Well done)", said);
            Assert.DoesNotContain(tiles[0], Tiles());
            Assert.DoesNotContain(tiles[partner], Tiles());
            Assert.NotNull(Find("SparkleEffect"));

            Assert.Contains("play Coin", Solve());
            Assert.NotNull(Find("WinPopup"));
            Assert.Equal("5", Find("CoinText").GetComponent<Text>().text);
            Assert.True(File.Exists(Path.Combine(dataPath, "memory.dat")));

            // After four seconds a new level is dealt: the second level still has four tiles and
            // the third has six.
            Run("wait 4");
            AssertLayout(4);
            Solve();
            Run("wait 4");
            AssertLayout(6);

            Relaunch();
            // Two solved levels at five points each give the reloaded score of 10.
            Assert.Equal(10, ProfileManager.instance.memory.score);
        }

        /// <summary>Game.Incorrect counts for the score (5 a level, less one per ten wrong answers).</summary>
        [Fact]
        public void WrongPairsTurnBack_TenCostAPoint()
        {
            Launch();
            Run("load Memory", "wait 1");
            // Next is clicked until the dealt level has at least two different pictures, since a
            // wrong pair needs them.
            while (Tiles().Select(Picture).Distinct().Count() < 2)
                Run("click GameUI/Next");
            List<GameObject> tiles = Tiles();
            int other = tiles.FindIndex(g => Picture(g) != Picture(tiles[0]));
            for (int i = 0; i < 10; i++)
                Assert.Matches(Wrong, Run(Tap(0), Tap(other), "wait 0.6"));
            // Wrong pairs turn back: the same tiles remain and their colliders are enabled again
            // so they can be tapped.
            Assert.Equal(tiles, Tiles());
            Assert.True(tiles.All(g => g.GetComponent<BoxCollider>().enabled));

            Solve();
            // Ten wrong answers cost one point, so the level pays 4 instead of 5.
            Assert.Equal(4, ProfileManager.instance.memory.score);
        }
    }
}
