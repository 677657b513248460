using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Sticker and gift rewards, the sticker book, the migration of old saves.</summary>
    public class RewardTests : GameTest
    {
        /// <summary>The shipped list with those ids unlocked.</summary>
        static T[] Shipped<T>(string json, params int[] unlocked) where T : SReward, new()
        {
            var list = new System.Collections.Generic.List<T>();
            // The json name starts with "/" and is appended directly to the streaming-assets path.
            JSONUtils.LoadList(Application.streamingAssetsPath + json, ref list);
            // Ids not listed are left locked.
            list.ForEach(r => r.isUnlocked = unlocked.Contains(r.id));
            return list.ToArray();
        }

        void Write(string file, object list)
        {
            Directory.CreateDirectory(dataPath);
            // This is the serializer the tests read the game's saves back with.
            using (Stream s = File.Create(Path.Combine(dataPath, file)))
                new BinaryFormatter().Serialize(s, list);
        }

        T[] Read<T>(string file)
        {
            using (Stream s = File.OpenRead(Path.Combine(dataPath, file)))
                return (T[])new BinaryFormatter().Deserialize(s);
        }

        static NSReward.RewardGift GiftModule() =>
            EngineHost.AllGameObjects.Where(g => g).Select(g => g.GetComponent<NSReward.RewardGift>()).Single(r => r != null);

        static System.Collections.Generic.IEnumerable<GameObject> Actives(string name) =>
            EngineHost.AllGameObjects.Where(g => g && g.activeInHierarchy && g.name == name);

        /// <summary>Plays five Blocks games: the fifth one's win popup leads to the reward.</summary>
        void PlayToReward()
        {
            Run("load Blocks", "wait 1");
            for (int game = 1; game <= 5; game++)
            {
                int p = Find("Piece1") != null ? 1 : 2;
                Run($"drag Piece{p} Shadow{p}", $"drag Piece{3 - p} Shadow{3 - p}", $"drag Piece{p} Shadow{p}", "wait 4");
            }
        }

        [Fact]
        public void FifthGame_StickerDraggedIntoBook_UnlockedSavedCelebrated_ThenPlayGoesOn()
        {
            Launch();
            // With gifts 1 to 3 unlocked the gift module declines, so the reward has to be
            // stickers.
            Write("gift.dat", Shipped<SGift>("/gift.json", 1, 2, 3));
            PlayToReward();
            Assert.Equal(6, Actives("Sticker(Clone)").Count());
            // Next stays hidden while a reward is shown.
            Assert.Null(Find("Next"));

            Transform picture = Find("Sticker(Clone)/StickerImage").transform;
            Vector3 home = picture.position;
            // A drop away from the book snaps the sticker back and saves nothing.
            Run("drag Sticker(Clone) 1400 800", "wait 1");
            Assert.True(Vector3.Distance(home, picture.position) < 0.1f);
            Assert.False(File.Exists(Path.Combine(dataPath, "sticker.dat")));

            Assert.Contains("play Cheer", Run("drag Sticker(Clone) 400 700"));
            Assert.NotNull(Find("StickerBook/Unlocked/Sticker(Clone)"));
            Assert.NotNull(Find("Bright1"));
            SSticker[] saved = Read<SSticker>("sticker.dat");
            // The saved list holds all eight shipped stickers, with only the placed one unlocked.
            Assert.Equal(8, saved.Length);
            Assert.Equal("Stickers/" + picture.GetComponent<Image>().sprite.name, saved.Single(s => s.isUnlocked).fileName);

            Run("wait 5");
            Assert.Null(Find("StickerReward"));
            Assert.NotNull(Find("Next"));

            // A reward asked for with no callback still ends its celebration when hidden; accepting
            // its offer before a sticker of it is chosen takes nothing.
            GameReward game = GiftModule().gameReward;
            // Reward with a null callback must still show the reward and later hide it.
            Assert.True(game.Load() && game.Reward(null));
            Run("wait 1");
            game.rewardGO[0].GetComponent<NSReward.RewardSticker>().AcceptReward();
            Assert.NotNull(Find("StickerHelper"));
            Run("drag Sticker(Clone) 400 700", "wait 5");
            Assert.Null(Find("StickerReward"));
            Assert.Null(Find("Bright1"));
        }

        [Fact]
        public void FewerLockedStickersThanSix_OnlyTheLockedOnesAreOffered()
        {
            Launch();
            // Six of the eight are unlocked, so only the two locked stickers are offered instead
            // of six.
            Write("sticker.dat", Shipped<SSticker>("/sticker.json", 1, 2, 3, 5, 7, 8));
            Write("gift.dat", Shipped<SGift>("/gift.json", 1, 2, 3));
            PlayToReward();
            Assert.Equal(new[] { "fish", "heart" }, Actives("StickerImage").Select(g => g.GetComponent<Image>().sprite.name).OrderBy(n => n));
        }

        [Fact]
        public void FifthGame_GiftTappedOpensUnlockedSaved_AcceptHides_ThenPlayGoesOn()
        {
            Launch();
            // With every sticker unlocked the sticker module declines and a gift is offered.
            Write("sticker.dat", Shipped<SSticker>("/sticker.json", 1, 2, 3, 4, 5, 6, 7, 8));
            PlayToReward();
            Assert.Null(Find("StickerReward"));
            Assert.Null(Find("Next"));
            string gift = Find("GiftImage").GetComponent<Image>().sprite.name;
            // gift.dat is only written once a gift is opened.
            Assert.False(File.Exists(Path.Combine(dataPath, "gift.dat")));

            Assert.Contains("play Cheer", Run("click Gift"));
            Assert.Equal("Gifts/" + gift, Read<SGift>("gift.dat").Single(g => g.isUnlocked).fileName);
            Assert.Null(Find("GiftHelper"));
            Run("click Accept", "wait 1");
            Assert.Null(Find("GiftReward"));
            Assert.NotNull(Find("Next"));
        }

        /// <summary>GameReward rotates only to a module whose Load answers true.</summary>
        [Fact]
        public void GiftModuleLoad_AnswersWhetherALockedGiftIsLeft()
        {
            Launch();
            Write("gift.dat", Shipped<SGift>("/gift.json", 1, 3));
            Run("load Blocks", "wait 1");
            // Gift 2 is still locked, so Load answers true.
            Assert.True(GiftModule().Load());
            Write("gift.dat", Shipped<SGift>("/gift.json", 1, 2, 3));
            Run("load Blocks", "wait 1");
            // With gifts 1 to 3 unlocked, none is left and Load answers false.
            Assert.False(GiftModule().Load());
        }

        [Fact]
        public void StickerBook_ShowsUnlockedGiftsThenStickers()
        {
            Launch();
            Write("sticker.dat", Shipped<SSticker>("/sticker.json", 2, 5));
            Write("gift.dat", Shipped<SGift>("/gift.json", 3));
            Run("click RewardButton", "wait 1");
            string gifts = Run("show StickerCanvas");
            Assert.Contains("Gift(Clone) [kite]", gifts);
            // Splitting on "(Clone)" gives one more part than there are clones; here exactly one
            // gift is shown.
            Assert.Single(gifts.Split("(Clone)").Skip(1));
            Assert.DoesNotContain("StickerPanel", gifts);

            string stickers = Run("click Toggle", "show StickerCanvas");
            Assert.Contains("Sticker(Clone) [sun]", stickers);
            Assert.Contains("Sticker(Clone) [rocket]", stickers);
            // Two clones: the sun and the rocket stickers.
            Assert.Equal(2, stickers.Split("(Clone)").Length - 1);
            Assert.DoesNotContain("GiftPanel", stickers);
            Assert.Contains("GiftPanel", Run("click Toggle", "show StickerCanvas"));
        }

        /// <summary>
        /// Before 309 the saved lists are rebuilt from the shipped ones, keeping the unlocked state of
        /// the ids still shipped; an unreadable save does not stop it; a later save is left as it is.
        /// </summary>
        [Fact]
        public void OldSave_KeepsUnlockedStateOfShippedIds_LaterSaveLeftAsItIs()
        {
            // Any version below 309 rebuilds the saved lists at launch.
            PlayerPrefs.SetInt("GameVersion", 308);
            Write("sticker.dat", new[] { new SSticker { id = 7, isUnlocked = true }, new SSticker { id = 99, isUnlocked = true },
                new SSticker { id = 2, isUnlocked = true }, new SSticker { id = 3 } });
            // An unreadable gift save must not stop the sticker rebuild.
            File.WriteAllText(Path.Combine(dataPath, "gift.dat"), "not a list");
            Launch();

            SSticker[] stickers = Read<SSticker>("sticker.dat");
            // The rebuilt list has the shipped ids 1 to 8 in order; 99 is dropped, and 3 stays
            // locked as it was saved.
            Assert.Equal(Enumerable.Range(1, 8), stickers.Select(s => s.id));
            Assert.Equal(new[] { 2, 7 }, stickers.Where(s => s.isUnlocked).Select(s => s.id));
            // fileName comes from the shipped list; index 6 is id 7.
            Assert.Equal("Stickers/car", stickers[6].fileName);

            PlayerPrefs.SetInt("GameVersion", 309);
            // Saved so that the relaunch reads 309.
            PlayerPrefs.Save();
            Write("sticker.dat", new[] { new SSticker { id = 99, isUnlocked = true } });
            Relaunch();   // a save from 309 on is left as it is
            Assert.Equal(99, Read<SSticker>("sticker.dat").Single().id);
        }
    }
}
