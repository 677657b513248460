/*
 * Plays one Trivia question by scripted taps and checks the spoken prompt, wrong and right
 * answers, the reward and its saved score. Picture builds the tap command for a picture that does
 * or does not match the object named in the heading, so the test never needs to know the answer in
 * advance.
 */
using System.IO;
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The Trivia game.</summary>
    public class TriviaTests : GameTest
    {
        static string Heading() => Find("Heading").GetComponent<Text>().text;

        /// <summary>The first of the three pictures that shows (or not) the object asked for.</summary>
        static string Picture(bool asked) => "click Picture" + Enumerable.Range(1, 3).FirstOrDefault(i =>
            (Find("Picture" + i).GetComponent<SpriteRenderer>().sprite.name == Heading().Substring(5)) == asked);

        [Fact]
        public void FindTheObject_PromptRepeats_WrongCounts_RightTicksAndCompletes()
        {
            Launch();
            string said = Run("load Trivia", "wait 1");
            Assert.StartsWith("Find ", Heading());
            string name = Heading().Substring(5);
            // The prompt is said once on entering (the game subscribes to its assets once).
            Assert.Single(said.Split('\n'), line => line.Trim() == "play Find");
            Assert.Contains("play " + name + "_sound", said);
            said = Run("wait 10");
            Assert.Contains("play Find", said);
            Assert.Contains("play " + name + "_sound", said);

            while (Picture(false) == "click Picture0")
                Run("click GameUI/Next");
            Assert.Matches("play (WrongSound|Try again|Oops)", Run(Picture(false)));
            Assert.False(Find("GreenTick").GetComponent<SpriteRenderer>().enabled);

            string right = Picture(true), wrong = Picture(false);
            Run(right);
            SpriteRenderer tick = Find("GreenTick").GetComponent<SpriteRenderer>();
            Assert.True(tick.enabled);
            // Substring(6) strips "click ", so the tick must sit under the picture that was
            // tapped.
            Assert.Equal(right.Substring(6), tick.transform.parent.name);
            Assert.NotNull(Find("SparkleEffect"));
            // A tap before the next question does nothing.
            said = Run(wrong);
            Assert.DoesNotMatch("play (WrongSound|Try again|Oops|Correct|Well done)", said);
            // The coin sound, the popup, the five coins shown and a score of 5 saved to trivia.dat
            // all come from the one right answer.
            Assert.Contains("play Coin", said);
            Assert.NotNull(Find("WinPopup"));
            Assert.Equal("5", Find("CoinText").GetComponent<Text>().text);
            Assert.True(File.Exists(Path.Combine(dataPath, "trivia.dat")));
            Assert.Equal(5, ProfileManager.instance.trivia.score);

            Run("wait 4");
            // After four more seconds the tick and the popup are cleared for the next question.
            Assert.False(tick.enabled);
            Assert.Null(Find("WinPopup"));
        }
    }
}
