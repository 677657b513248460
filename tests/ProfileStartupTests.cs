/*
 * Checks the profile on a first start and after a reload. A fresh install is expected to hold six
 * named game entries, with Blocks red, unlocked and at score zero. A score update written to
 * block.dat must come back after Relaunch resets the engine and statics on the same data folder.
 */
using System.IO;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The profile's start-up, save and reload.</summary>
    public class ProfileStartupTests : GameTest
    {
        [Fact]
        public void FreshInstallLoadsGameListAndSecondStartKeepsTheSavedScore()
        {
            Launch();
            ProfileManager profile = ProfileManager.instance;
            Assert.Equal("Blocks", profile.block.name);
            Assert.Equal("Memory", profile.memory.name);
            Assert.Equal("Puzzle", profile.puzzle.name);
            Assert.Equal("Word Play", profile.wordplay.name);
            Assert.Equal("Trivia", profile.trivia.name);
            Assert.Equal("Join Dots", profile.dot.name);
            Assert.Equal("Red", profile.block.color);
            Assert.Equal(0, profile.block.score);
            Assert.True(profile.block.isUnlocked);

            // 3.5 s of engine time runs with the timer started, and ScoreUpdate records it
            // together with 5 points for the one round won; the reloaded time[0] is expected to
            // lie between 3 and 4 seconds.
            TimeUtils.instance.StartTimer();
            EngineHost.Run(3.5f);
            profile.block.ScoreUpdate(1, 0);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "block.dat")));

            Relaunch();
            // A new ProfileManager instance proves the values came from the saved file, not from
            // the old object.
            Assert.NotSame(profile, ProfileManager.instance);
            Assert.Equal(5, ProfileManager.instance.block.score);
            Assert.Equal("Blocks", ProfileManager.instance.block.name);
            Assert.InRange(ProfileManager.instance.block.time[0], 3, 4);
            Assert.Equal(0, ProfileManager.instance.memory.score);
            Assert.True(ProfileManager.instance.block.isUnlocked);
        }
    }
}
