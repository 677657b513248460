/*
 * Checks the progress report and the profile panel through the rendered UI. Bar finds the one
 * active ProgressTimeEntity whose parent is the named group and whose label matches. It returns
 * the bar's value text and fill amount as one string, so each expectation is a single string
 * compare. The tests seed scores or per-day times on the profile, then load Progress and read the
 * bars. The profile tests edit fields through typed commands and check what persists across
 * Relaunch.
 */
using System.Globalization;
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The progress report and the player profile panel.</summary>
    public class ProgressTests : GameTest
    {
        /// <summary>A bar of the report's score or time group: its value text and how far it is filled.</summary>
        static string Bar(string group, string label)
        {
            // Single throws when no bar or more than one bar matches, so a missing or duplicated
            // label fails the test here.
            ProgressTimeEntity bar = EngineHost.AllGameObjects.Select(g => g.GetComponent<ProgressTimeEntity>())
                .Single(b => b != null && b.gameObject.activeInHierarchy && b.transform.parent.name == group && b.labelText.text == label);
            // Invariant culture with at most two decimals keeps the decimal point the same on
            // every machine, so fills compare as 1 or 0.25.
            return bar.valueText.text + " " + bar.colorBar.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ReportShowsScoresAgainstTheBestAndThisWeeksTimesAndEscapeGoesHome()
        {
            Launch();
            ProfileManager profile = ProfileManager.instance;
            TimeUtils.instance.StartTimer();    // as a game does on entering
            Run("wait 3");
            profile.block.ScoreUpdate(40, 0);   // rounds won: 200 points and the 3 s played
            profile.memory.ScoreUpdate(10, 0);  // 50 points

            Run("load Progress", "wait 1");
            // Score bars fill against the highest score: 200 fills fully and 50 gives 50 / 200 =
            // 0.25.
            Assert.Equal("200 1", Bar("Scores", "Blocks"));
            Assert.Equal("50 0.25", Bar("Scores", "Memory"));
            Assert.Equal("0 0", Bar("Scores", "Puzzle"));
            // Blocks' 3 s is the only game time, so its bar fills fully; Memory and Previous Week
            // show zero time and zero fill.
            Assert.Equal("3.0s 1", Bar("Times", "Blocks"));
            Assert.Equal("0.0s 0", Bar("Times", "Memory"));
            Assert.Equal("3.0s 0", Bar("Times", "This Week"));
            Assert.Equal("0.0s 0", Bar("Times", "Previous Week"));
            // The times group starts hidden; TimeTab swaps which of the two groups is hidden.
            Assert.Contains("Times (hidden)", Run("show ProgressCanvas"));

            string shown = Run("click TimeTab", "show ProgressCanvas");
            Assert.Contains("Scores (hidden)", shown);
            Assert.DoesNotContain("Times (hidden)", shown);
            // Escape from the report leaves it and returns to the main canvas.
            Run("key Escape", "wait 1");
            Assert.Null(Find("ProgressCanvas"));
            Assert.NotNull(Find("MainCanvas"));
        }

        [Fact]
        public void TimesStepToMinutesAndHoursOnlyPastSixtyAndWeeksShareOneScale()
        {
            Launch();
            ProfileManager profile = ProfileManager.instance;
            // Indices 0 and 6 feed this week's totals and indices 7 and 13 last week's, as the
            // Join Dots bar showing zero confirms.
            profile.puzzle.time[0] = 60;
            profile.memory.time[0] = 90;
            profile.trivia.time[6] = 251940;    // this week: 252000 s = 70 h
            profile.dot.time[7] = 90;           // last week
            profile.block.time[13] = 125910;    // last week: 126000 s = 35 h

            Run("load Progress", "wait 1");
            // Exactly 60 s still shows in seconds, while 90 s becomes 1.5m; 251940 s rounds to
            // 70.0h.
            Assert.Equal("60.0s 0", Bar("Times", "Puzzle"));
            Assert.Equal("1.5m 0", Bar("Times", "Memory"));
            Assert.Equal("70.0h 1", Bar("Times", "Trivia"));
            Assert.Equal("70.0h 1", Bar("Times", "This Week"));
            // Both weeks share one scale: last week's 126000 s (35 h) against this week's 70 h
            // fills 0.5.
            Assert.Equal("35.0h 0.5", Bar("Times", "Previous Week"));
            Assert.Equal("0.0s 0", Bar("Times", "Join Dots"));   // last week's time is not this week's
            // With every score zero, this checks that no bar's valueFloat comes out NaN from
            // scaling against a best of zero.
            Assert.DoesNotContain(EngineHost.AllGameObjects, g => float.IsNaN(g.GetComponent<ProgressTimeEntity>()?.valueFloat ?? 0));   // all scores 0
        }

        [Fact]
        public void ProfileShowsTheSavedPlayerAndSavesNewDetails()
        {
            Launch();
            // Two block rounds and one trivia round give 10 + 5 = 15, the total shown on the
            // panel.
            ProfileManager.instance.block.ScoreUpdate(2, 0);
            ProfileManager.instance.trivia.ScoreUpdate(1, 0);
            Run("load MainScene", "click ProfileButton");
            string shown = Run("show ProfilePanel");
            Assert.Contains("Picture [male]", shown);
            Assert.Contains("Score \"15\"", shown);
            // An unedited profile shows the default name, age 0 and the male picture.
            Assert.Contains("Name input=\"Momo\"", shown);
            Assert.Contains("Age input=\"0\"", shown);

            // After Save the panel returns to read mode and the profile button picture follows the
            // new gender; the saved values come back after Relaunch.
            shown = Run("click Edit", "type Name Ann", "type Age 6", "type Gender Female", "click Save", "show PlayerProfile");
            Assert.Contains("ReadMode", shown);
            Assert.Contains("ProfileButton [female]", shown);

            Relaunch();
            shown = Run("click ProfileButton", "show ProfilePanel");
            Assert.Contains("Name input=\"Ann\"", shown);
            Assert.Contains("Age input=\"6\"", shown);
            Assert.Contains("Caption \"Female\"", shown);
            Assert.Contains("Picture [female]", shown);
        }

        [Fact]
        public void SaveStaysOffWhileNameOrAgeIsEmptyAndClosingDropsTheEdits()
        {
            Launch();
            Run("click ProfileButton", "click Edit");
            // Save is disabled whenever Name or Age is typed empty and enabled again once both
            // hold text.
            Assert.Contains("Save (disabled)", Run("type Name", "show Save"));
            Assert.DoesNotContain("(disabled)", Run("type Name Bob", "show Save"));
            Assert.Contains("Save (disabled)", Run("type Age", "show Save"));
            Assert.DoesNotContain("(disabled)", Run("type Age 4", "show Save"));

            // Closing without Save drops the edits: the panel reopens in read mode with the saved
            // values, and the profile's name is unchanged.
            Run("type Gender Other", "click Close", "click ProfileButton");
            string shown = Run("show PlayerProfile");
            Assert.Contains("Name input=\"Momo\"", shown);
            Assert.Contains("Age input=\"0\"", shown);
            Assert.Contains("Picture [male]", shown);
            Assert.Contains("ReadMode", shown);
            Assert.Equal("Momo", ProfileManager.instance.profile.name);
        }
    }
}
