/*
 * Spells one Word-play word by dragging letters onto their shadows and checks the refusal of a
 * wrong letter, per-letter feedback, the reward, saving and the move to the next word. Word reads
 * the target from the shadows in order, and GetCurrentCorrectObject names the shadow that expects
 * the next letter. Drag moves a letter to a shadow's world position and returns what was said.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using WordPlayGame;
using Xunit;

namespace Tests
{
    /// <summary>The Word-play game.</summary>
    public class WordPlayTests : GameTest
    {
        static WordPlayManager Game() => Find("WordPlay").GetComponent<WordPlayManager>();

        static string Word() => string.Concat(Find("Shadows").GetComponentsInChildren<ShadowObject>().Select(s => s.GetText()));

        /// <summary>
        /// Invariant culture keeps the decimal point a '.' in the command, whatever the machine's
        /// locale.
        /// </summary>
        string Drag(string letter, Transform to) =>
            Run(string.Format(CultureInfo.InvariantCulture, "drag Letters/{0} {1} {2}", letter, to.position.x, to.position.y));

        /// <summary>
        /// Trimming lets whole lines be compared exactly, without stray carriage returns or spaces.
        /// </summary>
        static string[] Lines(string said) => said.Split('\n').Select(l => l.Trim()).ToArray();

        [Fact]
        public void LettersOnTheirShadowsInOrderSpellTheWordAndTheNextWordFollows()
        {
            Launch();
            Run("load WordPlay", "wait 0.5");
            WordPlayManager game = Game();
            string word = Word();
            ShadowObject first = game.GetCurrentCorrectObject();
            Assert.Equal(word[0].ToString(), first.GetText());

            // A letter that isn't the next one, dropped on the next shadow, goes back.
            Transform wrong = Find("Letters").transform.Cast<Transform>().First(l => l.name != first.GetText());
            Vector3 home = wrong.position;
            string[] wrongSounds = { "play WrongSound", "play Try again", "play Oops" };
            // Exactly one of the three wrong sounds is expected. After a second the letter must be
            // back within 0.02 of where it started, and the target shadow must be unchanged.
            Assert.Single(Lines(Drag(wrong.name, first.transform)), l => wrongSounds.Contains(l));
            Run("wait 1");
            Assert.True(Vector3.Distance(home, wrong.position) < 0.02f);
            Assert.Same(first, game.GetCurrentCorrectObject());

            string said = "";
            foreach (char letter in word)
            {
                ShadowObject shadow = game.GetCurrentCorrectObject();
                said = Drag(letter.ToString(), shadow.transform);
                Assert.Contains("play " + letter, Lines(said));
                // A placed letter becomes a child of its shadow, whose animation stops and whose
                // rotation is reset.
                Assert.Contains(shadow.transform.Cast<Transform>(), t => t.name == letter.ToString());
                Assert.False(shadow.GetComponent<Animator>().enabled);
                Assert.Equal(Quaternion.identity, shadow.transform.rotation);
                Assert.True(Find("SparkleEffect").activeSelf);
            }
            said += Run("wait 1");
            // The word's sound, in lowercase with a _sound suffix, plays a second after the last
            // letter lands.
            Assert.Contains("play " + word.ToLower() + "_sound", Lines(said));
            Assert.Equal(5, ProfileManager.instance.profile.coins);
            Assert.Equal(5, ProfileManager.instance.wordplay.score);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wordplay.dat")));
            Assert.NotNull(Find("WinPopup"));

            // The next word is laid out: its letters under Letters, the old ones placed on shadows gone.
            Run("wait 4");
            Assert.NotEmpty(Word());
            Assert.Equal(Word().Length, Find("Letters").transform.childCount);

            // Next mid-word: the old word's letters go, and the new word starts at its first shadow.
            Drag(Word().Substring(0, 1), game.GetCurrentCorrectObject().transform);
            // The parents of every text mesh under the game are collected so the test can check
            // that Next removes them.
            Transform[] old = Find("WordPlay").GetComponentsInChildren<TextMesh>().Select(t => t.transform.parent).ToArray();
            Run("click Next");
            // Unity's overloaded equality reports a destroyed object as null.
            Assert.All(old, t => Assert.True(t == null));
            Assert.Equal(Word()[0].ToString(), game.GetCurrentCorrectObject().GetText());
        }
    }
}
