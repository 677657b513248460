/*
 * Drives the join-the-dots activity through the shared launch-and-command harness. Each test
 * launches, loads the JoinDots scene and presses dots by name, taking the order in which the Dots
 * object lists its Image children as the order in which they are joined. Small helpers read the
 * current puzzle from the activity manager's singleton and read sprite names off Image components.
 * With these the tests check the joined state, the guiding hand, the printed play commands, the
 * win popup and the saved score.
 */
using System.IO;
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The Join-the-dots game.</summary>
    public class JoinDotsTests : GameTest
    {
        /// <summary>
        /// Read from the manager's singleton on every access, so after NextPuzzle or PrevPuzzle it
        /// gives the newly selected puzzle rather than a remembered one.
        /// </summary>
        static DotsPuzzleHolder Current => JoinDotsActivityManager.Instance.GetCurrentPuzzle();

        /// <summary>
        /// Names in the child order of the Dots object; the tests treat this as the joining order,
        /// so dots[0] is where the hand is expected at the start.
        /// </summary>
        static string[] Dots() => Find("Dots").GetComponentsInChildren<Image>().Select(i => i.name).ToArray();

        static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;

        /// <summary>
        /// Launch comes first so MainScene and the profile exist; the one-second wait lets the
        /// loaded scene build its puzzle before Dots or Current is read.
        /// </summary>
        string Enter()
        {
            Launch();
            return Run("load JoinDots", "wait 1");
        }

        [Fact]
        public void JoiningEveryDotOfTheFreeFirstPuzzleCompletesAfterTheDelay()
        {
            Enter();
            Assert.True(Current.Puzzle.IsFree);
            string[] dots = Dots();
            Assert.Equal(Find(dots[0]).transform.position, Find("Hand").transform.position);

            // Pressing the first dot should print the play command for the puzzle's StartIndex
            // clip, turn that dot's sprite to dot_joined and move the hand on to the second dot.
            string said = Run("down " + dots[0]);
            Assert.Contains("play " + Current.Puzzle.StartIndex, said);
            Assert.Equal("dot_joined", Sprite(dots[0]));
            Assert.Equal(Find(dots[1]).transform.position, Find("Hand").transform.position);

            // Pressing the remaining dots without any release finishes the chain; the completion
            // clip is the image file name up to its first dot plus _sound, e.g. an ImageUrl of
            // cat.png gives cat_sound.
            said = Run(dots.Skip(1).Select(d => "down " + d).ToArray());
            Assert.Contains("play " + Current.Puzzle.ImageUrl.Split('.')[0] + "_sound", said);
            Assert.True(Current.Solved);
            // Right after solving, the hand is gone but the win popup only appears after the
            // release and the one-second wait that follow.
            Assert.Null(Find("Hand"));
            Assert.Null(Find("WinPopup"));

            Run("up " + dots.Last(), "wait 1");
            Assert.NotNull(Find("WinPopup"));
            // Five coins for the first solved puzzle, also held as the dot score and written to
            // dot.dat in the temporary persistent-data folder.
            Assert.Equal("5", Find("CoinText").GetComponent<Text>().text);
            Assert.Equal(5, ProfileManager.instance.dot.score);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "dot.dat")));

            // A dot numbered past twice the ten number clips goes round them again: 25, 14, then 3.
            JoinDotsActivityManager.Instance.Correct(25);
            Assert.Equal("3", JoinDotsActivityManager.Instance.audioSource.clip.name);
        }

        [Fact]
        public void OnlyAnUnsolvedPuzzleIsRebuiltOnRelease()
        {
            Enter();
            string[] dots = Dots();
            // A press away from the next dot starts no link.
            Assert.DoesNotContain("play", Run("down " + dots[1], "up " + dots[1]));

            // A reference to the current puzzle instance is kept so the next check can tell
            // whether the release destroyed it.
            GameObject puzzle = Find("Puzzle(Clone)");
            Run("down " + dots[0], "down " + dots[1], "up " + dots[1]);
            // Unity's bool conversion is false for a destroyed object, so this shows the partly
            // joined puzzle was rebuilt, with its first dot back on the plain sprite and the
            // puzzle unsolved.
            Assert.False(puzzle);
            Assert.Equal("dot", Sprite(dots[0]));
            Assert.False(Current.Solved);

            Run(dots.Select(d => "down " + d).ToArray());
            puzzle = Find("Puzzle(Clone)");
            Run("up " + dots.Last());
            // Once every dot is joined, the release leaves the same puzzle object in place and
            // every dot keeps dot_joined.
            Assert.Equal(puzzle, Find("Puzzle(Clone)"));
            Assert.All(dots, d => Assert.Equal("dot_joined", Sprite(d)));
        }

        [Fact]
        public void NextAndPreviousWrapAroundFreePuzzlesFirst()
        {
            Enter();
            var seen = new System.Collections.Generic.List<DotsPuzzleHolder>();
            // Four NextPuzzle clicks bring back the first puzzle, so four puzzles are in the
            // rotation; the expected flags show the two free ones come first.
            for (int i = 0; i < 4; i++)
            {
                seen.Add(Current);
                Run("click NextPuzzle");
            }
            Assert.Same(seen[0], Current);
            Assert.Equal(new[] { true, true, false, false }, seen.Select(p => p.Puzzle.IsFree));
            // The Picture sprite is named after the image file without its extension.
            Assert.Equal(seen[0].Puzzle.ImageUrl.Split('.')[0], Sprite("Picture"));

            // Solved, then left and come back to: still joined.
            Run(Dots().Select(d => "down " + d).ToArray());
            // PrevPuzzle from the first puzzle wraps to the last one, and NextPuzzle comes back;
            // the solved state survives the round trip.
            Run("up " + Dots().Last(), "click PrevPuzzle");
            Assert.Same(seen[3], Current);
            Run("click NextPuzzle");
            Assert.Same(seen[0], Current);
            Assert.All(Dots(), d => Assert.Equal("dot_joined", Sprite(d)));
        }
    }
}
