using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The colouring book, the category colouring screen and the export to the gallery.</summary>
    public class ColoringTests : GameTest
    {
        /// <summary>
        /// These strings are in the "r,g,b" form that Pixel returns.
        /// </summary>
        const string White = "255,255,255", Black = "0,0,0", Blue = "0,0,255", Red = "255,0,0";

        /// <summary>The buffer on show (the two swap at each new picture).</summary>
        static string Buffer() => Find("Buffer1") != null ? "Buffer1" : "Buffer2";

        string Tap() => Run("click " + Buffer());

        static string Pixel(int x, int y)
        {
            // The cast assumes that the buffer holds a Texture2D; any other texture throws and
            // fails the test.
            Color32 c = ((Texture2D)Find(Buffer()).GetComponent<RawImage>().texture).GetPixel(x, y);
            return c.r + "," + c.g + "," + c.b;
        }

        [Fact]
        public void BookFillsOneAreaSavesTurnedPagesResetsAndGoesBackToTheShelf()
        {
            Launch();
            Run("load ColoringBook", "click Animals", "click Blue");
            Assert.Contains("play CorrectSound", Tap());
            Assert.Equal(Blue, Pixel(8, 8));    // the tapped area of the 16x16 cat
            Assert.Equal(Black, Pixel(3, 8));   // its outline
            Assert.Equal(White, Pixel(0, 0));   // the area outside

            // The texture is kept so that it can be checked after the page turns. Unity's
            // overloaded == reports a destroyed object as null, which is why the check uses == and
            // not Assert.Null.
            Texture cat = Find(Buffer()).GetComponent<RawImage>().texture;
            Run("click Next", "wait 0.5");
            Assert.True(cat == null);   // the turned page's copy is freed
            Assert.True(File.Exists(Path.Combine(dataPath, "coloring", "Animals", "cat")));
            Assert.Equal(White, Pixel(8, 8));   // the dog, blank
            Run("click Previous", "wait 0.5");
            Assert.Equal(Blue, Pixel(8, 8));    // the saved cat again
            Run("click Reset");
            Assert.Equal(White, Pixel(8, 8));
            for (int i = 0; i < 4; i++)
                ConsoleHost.Click(Find("Previous"));   // taps faster than the fade add up
            Run("wait 1");
            Assert.Equal(Black, Pixel(5, 8));   // 0 - 4 pages of 3 wraps to the last page, the fish
            // The loading screen's "show" flag is cleared once the queued turns finish, so rapid
            // taps leave no loading screen stuck on.
            Assert.False(Find("Loading").GetComponent<Animator>().GetBool("show"));

            Run("click Back");
            Assert.NotNull(Find("BookShelf"));
            Assert.Null(Find("ColoringCanvas"));
        }

        [Fact]
        public void CategoryFillsSavesOnLeavingPagesWrapAndResetDeletesTheSave()
        {
            Launch();
            Run("load Coloring");
            // Palette entries 1 and 3 give red and blue. Each tap refills the same central area at
            // (512, 384), so the last colour wins.
            foreach ((int entry, string color) in new[] { (1, Red), (3, Blue) })
            {
                GameObject palette = Find("ColorPalette(Clone)#" + entry);
                ConsoleHost.Click(palette);   // an exception in the tap fails the test
                // One engine step lets the palette's punch scale start before it is checked.
                EngineHost.Step();
                Assert.NotEqual(Vector3.one, palette.transform.localScale);   // the punch
                Tap();
                Assert.Equal(color, Pixel(512, 384));
            }
            Assert.Equal(White, Pixel(0, 0));
            Run("load MainScene");
            // Leaving the scene saves exactly one shape_*.png; Single fails on none or several.
            string saved = Assert.Single(Directory.GetFiles(Path.Combine(dataPath, "coloring", "Shapes"), "shape_*.png"));

            Run("load Coloring");
            Assert.Equal(Blue, Pixel(512, 384));   // the saved picture
            Run("click Next");
            Assert.Equal(White, Pixel(512, 384));
            Run("click Next");
            // There are two pages, so Next from the second page wraps back to the saved first one.
            Assert.Equal(Blue, Pixel(512, 384));   // past the last of two back to it
            Run("click Reset");
            Assert.Equal(White, Pixel(512, 384));
            // Reset clears the picture and also deletes its saved file.
            Assert.False(File.Exists(saved));
        }

        [Fact]
        public void ExportAsksForPermissionWritesThePictureAndARefusalShowsTheDialog()
        {
            UniAndroidPermission.UserAllows = false;   // takes back an earlier grant
            UniAndroidPermission.UserAllows = true;
            string gallery = "/sdcard/ABC_World";
            // If "/sdcard" is missing, the test creates the whole tree and removes "/sdcard"
            // afterwards. If only the gallery folder is missing, it removes that folder. If the
            // folder already exists, made is null, and only files not listed in before get
            // deleted.
            string made = !Directory.Exists("/sdcard") ? "/sdcard" : Directory.Exists(gallery) ? null : gallery;
            string[] before = made == null ? Directory.GetFiles(gallery) : new string[0];
            try
            {
                Launch();
                Run("load Coloring");
                // The first export asks for write permission; Option1 grants it, writes the file
                // and plays Reward.
                Assert.Contains("Write Permission", Run("click SaveToGallery", "show Message"));
                Assert.Contains("play Reward", Run("click Option1"));
                string file = Assert.Single(Directory.GetFiles(gallery).Except(before));
                Assert.Matches(@"/ABC_World_\d+\.png$", file);
                var picture = new Texture2D(2, 2);
                Assert.True(picture.LoadImage(File.ReadAllBytes(file)));
                // The exported PNG decodes to a 1024-pixel-wide image, and the Snapshot image
                // holds a texture.
                Assert.Equal(1024, picture.width);
                Assert.NotNull(Find("Snapshot").GetComponent<RawImage>().texture);

                UniAndroidPermission.UserAllows = false;
                Run("load ColoringBook", "click Animals", "click SaveToGallery");
                // When the user refuses, Option1 leads to the "was denied" dialog and no reward is
                // played.
                string shown = Run("click Option1", "show");
                Assert.Contains("was denied", shown);
                Assert.DoesNotContain("play Reward", shown);
            }
            finally
            {
                // The grant is restored in finally so that later facts start with permission
                // allowed.
                UniAndroidPermission.UserAllows = true;
                if (made == null)
                    foreach (string f in Directory.GetFiles(gallery).Except(before))
                        File.Delete(f);
                else if (Directory.Exists(made))
                    Directory.Delete(made, true);
            }
        }
    }
}
