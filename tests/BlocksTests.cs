/*
 * Plays the Blocks game through drag commands and checks the game's feedback and saved progress.
 * The first round shows one of the two pieces. In the second round both pieces show, and the piece
 * placed first must be placed again. A finished game plays Coin, pays 5 coins and saves block.dat.
 * Five games give 25 coins, which a relaunch reads back into the profile.
 */
using System.IO;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BlocksTests : GameTest
    {
        /// <summary>
        /// The shadow is black until its piece is dropped on it, then white.
        /// </summary>
        SpriteRenderer Shadow(int i) => Find("Shadow" + i).GetComponent<SpriteRenderer>();

        /// <summary>
        /// In the first round only one of Piece1 and Piece2 exists, so this picks whichever one is
        /// present.
        /// </summary>
        int ActivePiece() => Find("Piece1") != null ? 1 : 2;

        [Fact]
        public void PlayBlocks_MissGoesBack_TwoRoundsComplete_CoinsScorePopupSaved_FifthGameGoesOn()
        {
            Launch();
            // Every sticker and gift unlocked: no reward module is ready, so the fifth game goes on at once.
            foreach (var (file, list) in new (string, object)[] { ("sticker.dat", new[] { new SSticker { isUnlocked = true } }), ("gift.dat", new[] { new SGift { isUnlocked = true } }) })
                using (Stream s = File.Create(Path.Combine(dataPath, file)))
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(s, list);
            Run("load Blocks", "wait 1");
            int p = ActivePiece();
            Assert.Null(Find("Piece" + (3 - p)));
            Vector3 home = Find("Piece" + p).transform.position;
            // The active piece starts from (4, 0, 0), and a wrong drop must bring it back there.
            Assert.Equal(new Vector3(4, 0, 0), home);
            Assert.Equal(Color.black, Shadow(p).color);

            // The world point (0, -4) is not on the shadow, so the drop plays WrongSound and
            // leaves the shadow black.
            Assert.Contains("play WrongSound", Run($"drag Piece{p} 0 -4", "wait 1"));
            Assert.Equal(home, Find("Piece" + p).transform.position);
            Assert.Equal(Color.black, Shadow(p).color);

            // A correct drop plays the sound named after the shadow's sprite plus "_sound".
            Assert.Contains("play " + Shadow(p).sprite.name + "_sound", Run($"drag Piece{p} Shadow{p}"));
            Assert.Equal(Color.white, Shadow(p).color);
            // Round 2 shows the placed piece again, with its own picture, beside the other one.
            Assert.Equal(Shadow(p).sprite, Find("Piece" + p).GetComponent<SpriteRenderer>().sprite);
            Assert.NotNull(Find("Piece" + (3 - p)));
            // Placing the other piece pays no coin yet; the game ends only when the first piece is
            // placed again.
            Assert.DoesNotContain("play Coin", Run($"drag Piece{3 - p} Shadow{3 - p}", "wait 1.5"));
            Assert.NotNull(Find("Next"));

            string done = Run($"drag Piece{p} Shadow{p}", "wait 1.5");
            Assert.Contains("play Coin", done);
            Assert.Null(Find("Next"));
            Assert.NotNull(Find("WinPopup"));
            Assert.Equal("5", Find("CoinText").GetComponent<Text>().text);
            Assert.True(File.Exists(Path.Combine(dataPath, "block.dat")));

            // After 3 s the popup is gone and a fresh game starts with both shadows black.
            Run("wait 3");
            Assert.Null(Find("WinPopup"));
            Assert.NotNull(Find("Next"));
            Assert.Equal(Color.black, Shadow(1).color);
            Assert.Equal(Color.black, Shadow(2).color);

            // Each of games 2 to 5 takes three drops and pays 5 coins, so the total reaches 5 × 5
            // = 25.
            for (int game = 2; game <= 5; game++)
            {
                p = ActivePiece();
                Run($"drag Piece{p} Shadow{p}");
                Assert.Equal(Shadow(p).sprite, Find("Piece" + p).GetComponent<SpriteRenderer>().sprite);
                // The 4.5 s wait covers the win popup, which takes about 3 s, and the start of the
                // next game.
                Run($"drag Piece{3 - p} Shadow{3 - p}", $"drag Piece{p} Shadow{p}", "wait 4.5");
                Assert.NotNull(Find("Next"));
            }
            Assert.Equal("25", Find("CoinText").GetComponent<Text>().text);

            Relaunch();
            // Both profile coins and the block score come back as 25 from the save.
            Assert.Equal(25, ProfileManager.instance.profile.coins);
            Assert.Equal(25, ProfileManager.instance.block.score);
        }
    }
}
