/*
 * Tests the Classroom counting activity. Picking a number shows that many pictures. Tapping the
 * pictures labels them 1, 2, 3 in tap order and plays each count. Escape first closes the number
 * panel and only then leaves the scene.
 */
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The Classroom, counting numbers.</summary>
    public class ClassroomTests : GameTest
    {
        /// <summary>
        /// This is the picture's child label; it stays empty until the picture is counted.
        /// </summary>
        static string Number(int picture) => Find("Picture" + picture).GetComponentInChildren<Text>().text;

        static int Shown()
        {
            int shown = 0;
            for (int i = 1; i <= 10; i++)
                shown += Find("Picture" + i) ? 1 : 0;
            return shown;
        }

        void Open()
        {
            Launch();
            Run("load Classroom", "wait 1", "click Numbers");
        }

        [Fact]
        public void TappingPicturesCountsThemInTapOrder()
        {
            Open();
            Run("click 3");
            Assert.Equal(3, Shown());

            string said = Run("click Picture2", "click Picture3", "click Picture1");
            // The counts are played in tap order, not picture order, so Picture1, tapped last,
            // reads "3".
            Assert.True(said.IndexOf("play 1") < said.IndexOf("play 2") && said.IndexOf("play 2") < said.IndexOf("play 3"));
            Assert.Equal(new[] { "3", "1", "2" }, new[] { Number(1), Number(2), Number(3) });
            // Once every picture is counted, the next tap starts again from 1.
            Assert.Contains("play 1", Run("click Picture2"));
            Assert.Equal("1", Number(2));

            Run("click 5");
            Assert.Equal(5, Shown());
            // Picking a new number replaces the pictures and clears all labels.
            Assert.Equal("", Number(2));
            Assert.Contains("play 1", Run("click Picture5"));
            Assert.Equal("1", Number(5));

            Run("click Close");
            Assert.Null(Find("AbcPanel"));
            Run("click Numbers");
            Assert.Equal(0, Shown());
            Run("click 5");   // reopened, the number picked before counts afresh
            Assert.Equal(5, Shown());

            Run("key Escape");   // back closes the numbers before it leaves the scene
            Assert.Null(Find("AbcPanel"));
            Assert.NotNull(Find("Numbers"));
            Run("key Escape");
            Assert.Null(Find("Numbers"));
        }

        [Fact]
        public void PickingTheShownNumberKeepsTheCountAndOnlyTheActiveItemIsLit()
        {
            Open();
            // Picking the number already shown keeps the labels 1 and 2, so the next tap plays 3.
            Run("click 4", "click Picture1", "click Picture2", "click 4");
            Assert.Equal(new[] { "1", "2" }, new[] { Number(1), Number(2) });
            Assert.Contains("play 3", Run("click Picture4"));

            Run("click 2");
            // Only the active number has a Highlight child, so the highlight moves with the pick.
            Assert.Null(Find("4/Highlight"));
            Assert.NotNull(Find("2/Highlight"));
        }
    }
}
