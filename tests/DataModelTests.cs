/*
 * Calls the data model directly: localisation tables, a binary record, a progress record seeded
 * from a JSON game list, asset lookups and saved dates. Records write their files under
 * Application.persistentDataPath. Each fact checks values read back after a save, or how methods
 * handle unknown keys, missing files and languages added or removed later.
 */
using System;
using System.IO;
using AssetBundleCollection;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Public calls of the data model that callers use directly.</summary>
    public class DataModelTests : GameTest
    {
        [Fact]
        public void LocalisationColumnsStayAligned()
        {
            var data = new GameData.LocalizationData();
            data.AddLanguage("en");
            data.AddTextBinding("en", "hello", "Hello");
            data.AddAudioBinding("en", "hello", "hello_en");
            data.AddLanguage("fr");
            data.AddLanguage("de");
            data.AddTextBinding("fr", "hello", "Bonjour");
            data.AddTextBinding("de", "hello", "Hallo");
            Assert.Equal(new[] { "Hello", "Bonjour", "Hallo" }, data.LocalizationTextBindings["hello"]);
            // Each row holds one slot per language, in the order of Languages. Languages added
            // after a binding still get a slot, so French and German read null audio.
            Assert.Equal(new[] { "hello_en", null, null }, data.LocalizationAudioBindings["hello"]);

            data.RemoveLanguage("fr");
            Assert.Equal(new[] { "en", "de" }, data.Languages);
            // Removing "fr" drops its slot from every row, so both rows shrink from 3 to 2
            // entries.
            Assert.Equal(new[] { "Hello", "Hallo" }, data.LocalizationTextBindings["hello"]);
            Assert.Equal(2, data.LocalizationAudioBindings["hello"].Length);

            // An unknown language throws on removal and leaves the list unchanged. A binding for
            // an unknown language throws IndexOutOfRangeException.
            Assert.ThrowsAny<ArgumentException>(() => data.RemoveLanguage("it"));
            Assert.Equal(new[] { "en", "de" }, data.Languages);
            Assert.Throws<IndexOutOfRangeException>(() => data.AddTextBinding("it", "bye", "Ciao"));
        }

        [Fact]
        public void RecordSavesAndLoadsItsContainer()
        {
            string path = Path.Combine(Application.persistentDataPath, "record.dat");
            var record = new Record<ProfileClass>(path);
            record.container.name = "Ana";
            record.container.coins = 12;
            Assert.True(record.Save());

            var again = new Record<ProfileClass>(path);
            // A second Record on the same path loads the saved container, while Load on a missing
            // file gives false.
            Assert.True(again.Load());
            Assert.Equal("Ana", again.container.name);
            Assert.Equal(12, again.container.coins);
            Assert.False(new Record<ProfileClass>(path + ".missing").Load());
        }

        [Fact]
        public void ProgressRecordStartsFromGameListThenFromItsSave()
        {
            string path = Path.Combine(Application.persistentDataPath, "gam.dat");
            string list = Application.streamingAssetsPath + "/ABC_Profile/gameList.json";
            var first = new RecordJSON<GameProgress, GameJSON, GameBinary>(path, list);
            // With no save at path, Load builds the container from gameList.json: 8 games, the
            // fourth of them Memory.
            Assert.True(first.Load());
            Assert.Equal(8, first.container.games.Count);
            Assert.Equal("Memory", first.container.games[3].name);
            first.container.games[3].score = 40;
            first.container.games[3].roundsCompleted = 4;
            first.container.games[3].wrongAttempts = 2;
            first.container.games[3].weekTime = 90;
            first.container.score = 40;
            Assert.True(first.Save());
            Assert.True(File.Exists(path));

            var next = new RecordJSON<GameProgress, GameJSON, GameBinary>(path, list);
            // Once a save exists, Load keeps the saved score, rounds, wrong attempts and week
            // time, as well as the game names.
            Assert.True(next.Load());
            Assert.Equal(8, next.container.games.Count);
            Assert.Equal("Memory", next.container.games[3].name);
            Assert.Equal(40, next.container.games[3].score);
            Assert.Equal((4, 2, 90, 40), (next.container.games[3].roundsCompleted, next.container.games[3].wrongAttempts, next.container.games[3].weekTime, next.container.score));
            next.container.games.Add(new GameProgressEntity(new GameEntityJSON { id = 8, name = "Town", color = "Red" }));
            // A ninth entry with id 8 is saved and comes back at index 8.
            Assert.True(next.Save());   // a game added to the list is saved with the rest
            Assert.True(next.Load());
            Assert.Equal("Town", next.container.games[8].name);

            // A record reads its own list.
            string own = Path.Combine(Application.persistentDataPath, "own.json");
            File.WriteAllText(own, "{\"gameList\": [{\"id\": 5, \"name\": \"Blocks\", \"color\": \"Red\"}]}");
            // Nothing is saved at path + ".new", so this record fills from its own one-game list.
            var other = new RecordJSON<GameProgress, GameJSON, GameBinary>(path + ".new", own);
            Assert.True(other.Load());
            Assert.Equal("Blocks", Assert.Single(other.container.games).name);
        }

        [Fact]
        public void LookupsByNameAndPath()
        {
            var index = new GameObject("index").AddComponent<AssetBundleIndex>();
            index.assetBundles = new[]
            {
                new AssetBundleFileDetail { name = "animals" }, new AssetBundleFileDetail { name = "fruits" }, new AssetBundleFileDetail { name = "toys" }
            };
            Assert.Same(index.assetBundles[1], index.GetFileDetails("fruits"));
            Assert.Null(index.GetFileDetails("cars"));
            // The array lookup keeps the requested order and skips unknown names, so "toys",
            // "cars", "animals" gives entries 2 and 0.
            Assert.Equal(new[] { index.assetBundles[2], index.assetBundles[0] }, index.GetFileDetails(new[] { "toys", "cars", "animals" }));

            var collection = new GameObject("assets").AddComponent<AssetCollection>();
            collection.assets = new Asset[12];
            for (int i = 0; i < collection.assets.Length; i++)
                collection.assets[i] = new Asset { Name = "a" + i, path = "p" + i };
            Assert.Same(collection.assets[7], collection.GetAsset("p7"));
            // GetAsset matches on path, not Name, so "a7" finds nothing.
            Assert.Null(collection.GetAsset("a7"));

            for (int round = 0; round < 6; round++)
            {
                // The draws alternate between two blocks of five. Even rounds expect indexes 0 to
                // 4, and odd rounds expect 5 to 9; round 3, for example, gives block 1 and the
                // range 5 to 9.
                int block = round % 2;
                int drawn = Array.IndexOf(collection.assets, collection.GetRandomAsset());
                Assert.InRange(drawn, block * 5, block * 5 + 4);
            }
        }

        [Fact]
        public void DatesRoundTripToTheSecond()
        {
            var saved = new DateTime(2026, 3, 4, 5, 6, 7, 890, DateTimeKind.Utc);
            DateUtils.SaveDateTime("last", saved);
            // The 890 ms are dropped, so only whole seconds survive the round trip.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc), DateUtils.GetDateTime("last"));

            // A key that was never saved reads as about the current time, within 5 s before and 1
            // s after.
            Assert.InRange(DateUtils.GetDateTime("never"), DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow.AddSeconds(1));

            DateUtils.SaveDateTime("ago", DateTime.UtcNow.AddSeconds(-90));
            // A time saved 90 s ago reads back as a positive difference of 89 to 92 seconds.
            Assert.InRange(DateUtils.DifferenceInTimeFromNow_SEC("ago"), 89, 92);
        }
    }
}
