/*
 * Drives the town screen by scripted input and checks coin spending against the prop prices in the
 * class summary. Helpers read state back from the scene: a prop's list item, its greyed look, the
 * coin label and the sprite at a numbered spot. One test buys props, is refused one, relaunches to
 * check that purchases persist, then finishes the set. The other opens the town from another
 * scene.
 */
using System.Linq;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Spending coins on town props (prices by id: 40, 30, 20, 10, 5).</summary>
    public class TownTests : GameTest
    {
        /// <summary>
        /// Returns null when no active list item has that id, which the tests use to tell that a
        /// bought prop has left the list.
        /// </summary>
        static TownObjectUI Item(int id) => EngineHost.AllGameObjects.Where(g => g && g.activeInHierarchy)
            .Select(g => g.GetComponent<TownObjectUI>()).FirstOrDefault(t => t != null && t.id == id);

        /// <summary>
        /// A non-null material on the item's image is taken as the greyed, unaffordable look.
        /// </summary>
        static bool Grey(int id) => Item(id).image.material != null;

        static string Coins() => Find("Coins").GetComponent<Text>().text;

        static string PropIn(int place) => Find("TownImage/" + place + "/Prop")?.GetComponent<Image>().sprite.name;

        [Fact]
        public void BuyPropsWithCoins_KeptOnNextVisit_LastOneShowsWin()
        {
            Launch();
            ProfileManager.instance.profile.coins = 20;
            Run("click TownBubble", "wait 1");
            Assert.Equal("20", Coins());
            // With 20 coins, props 1 and 2 (40 and 30) are greyed while 3, 4 and 5 (20, 10 and 5)
            // are affordable.
            Assert.True(Grey(1) && Grey(2));
            Assert.False(Grey(3) || Grey(4) || Grey(5));

            Run("drag TownObject(Clone) 5", "drag TownObject(Clone) 4");
            // Buying 5 and 4 costs 5 + 10, leaving 20 - 15 = 5, so prop 3 at 20 is now greyed and
            // its drag below buys nothing.
            Assert.Equal("5", Coins());
            Assert.Equal("5", PropIn(5));
            Assert.Equal("4", PropIn(4));
            Assert.True(Grey(3));
            Run("drag TownObject(Clone) 3");
            Assert.Null(PropIn(3));
            Assert.NotNull(Item(3));
            Run("key Escape", "wait 1");
            Assert.NotNull(Find("TownBubble"));

            Relaunch();
            Assert.Equal(5, ProfileManager.instance.profile.coins);
            ProfileManager.instance.profile.coins = 100;
            Run("click TownBubble", "wait 1");
            Assert.Equal("5", PropIn(5));
            Assert.Null(Item(5));
            Assert.Null(Item(4));
            Run("drag TownObject(Clone) 3");
            Assert.Null(Find("WinPopup"));
            Run("drag TownObject(Clone) 2");
            Assert.Null(Find("WinPopup"));
            Run("drag TownObject(Clone) 1");
            Assert.NotNull(Find("WinPopup"));
            // 100 - (20 + 30 + 40) = 10 coins are left after the last three props.
            Assert.Equal("10", Coins());
            Run("click Home", "wait 1");
            Assert.NotNull(Find("TownBubble"));
        }

        [Fact]
        public void CoinsButtonOpensTown_PropLetGoAwayReturnsToList_ExactCoinsBuy()
        {
            Launch();
            ProfileManager.instance.profile.coins = 5;
            Run("load Blocks", "wait 1", "click Coins", "wait 1");
            Transform prop = Item(5).image.transform;
            Vector3 inList = prop.position;
            Run("drag TownObject(Clone) 0 0");
            Assert.Equal(Item(5).transform, prop.parent);
            Assert.True(Vector3.Distance(inList, prop.position) < 0.01f);
            Assert.Equal("5", Coins());

            Run("drag TownObject(Clone) 5");
            Assert.Equal("0", Coins());
            Assert.Equal("5", PropIn(5));
        }
    }
}
