/*
 * Drives the Puzzle scene by dragging AnswerScript pieces with the host's drag command to world
 * coordinates. Each piece has a target transform inside the outline. A piece dropped on its target
 * attaches, while a piece dropped elsewhere returns to its spawn point. Drops count only once the
 * spread has finished, about two seconds after loading. Completing every piece pays coins, shows
 * the win popup and, four seconds later, deals a new puzzle.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using PuzzleGame;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The Puzzle game.</summary>
    public class PuzzleTests : GameTest
    {
        static AnswerScript[] Pieces() => Find("PuzzleParent").GetComponentsInChildren<AnswerScript>();

        /// <summary>
        /// Invariant culture keeps a dot as the decimal point in the coordinates the host parses.
        /// </summary>
        string Drag(AnswerScript piece, Vector3 to) =>
            Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", piece.name, to.x, to.y));

        [Fact]
        public void PiecesOnTheirPlacesCompleteThePictureAndTheNextOneIsDealt()
        {
            Launch();
            Assert.Contains("play PuzzleSpread", Run("load Puzzle", "wait 2.5"));
            AnswerScript[] pieces = Pieces();
            // The target's parent is the outline: its child count must equal the number of pieces,
            // and it holds no AnswerScript itself.
            Transform outline = pieces[0].target.parent;
            Assert.Equal(outline.childCount, pieces.Length);
            Assert.Null(outline.GetComponentInChildren<AnswerScript>());
            Assert.Equal(Find("SpawnPoint1").transform.position, pieces[0].transform.position);

            // A drop away from the target plays WrongSound; a second later the piece is back
            // within 0.02 of SpawnPoint1.
            Assert.Contains("play WrongSound", Drag(pieces[0], new Vector3(0, -4, 0)));
            Run("wait 1");
            Assert.False(pieces[0].isAttached);
            Assert.True(Vector3.Distance(Find("SpawnPoint1").transform.position, pieces[0].transform.position) < 0.02f);

            string said = "";
            foreach (AnswerScript piece in pieces)
            {
                said = Drag(piece, piece.target.position);
                Assert.True(piece.isAttached);
                Assert.Matches("play (CorrectSound|Correct|Well done)", said);
                // The sparkle is placed on each attached piece's target.
                Assert.True(Vector3.Distance(piece.target.position, Find("SparkleEffect").transform.position) < 0.05f);
            }
            // The last drop also plays the completion clip named after the outline without its
            // (Clone) suffix.
            Assert.Contains("play " + outline.name.Replace("(Clone)", ""), said);

            Run("wait 1");
            Assert.Equal(5, ProfileManager.instance.profile.coins);
            Assert.Equal(5, ProfileManager.instance.puzzle.score);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "puzzle.dat")));
            Assert.NotNull(Find("WinPopup"));

            Run("wait 4");
            // The old outline and pieces are checked with Unity's null comparison, which is true
            // for destroyed objects; a fresh, unattached set must exist.
            Assert.True(outline == null && pieces.All(p => p == null));
            Assert.NotEmpty(Pieces());
            Assert.All(Pieces(), p => Assert.False(p.isAttached));
        }

        [Fact]
        public void PiecesWaitForTheSpreadAndAnAttachedPieceStays()
        {
            Launch();
            Run("load Puzzle");
            AnswerScript piece = Pieces()[0];
            // Right after loading, before the spread is done, a drop on the target is ignored.
            string said = Drag(piece, piece.target.position);
            Assert.False(piece.isAttached);
            Assert.DoesNotContain("play Correct", said);

            Run("wait 2");
            Drag(piece, piece.target.position);
            Assert.True(piece.isAttached);
            // An attached piece ignores later drags: no wrong sound, and it stays on its target.
            Assert.DoesNotContain("play WrongSound", Drag(piece, new Vector3(0, -4, 0)));
            Assert.Equal(piece.target.position, piece.transform.position);
        }
    }
}
