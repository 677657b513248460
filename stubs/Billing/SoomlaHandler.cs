// Stand-in for the Soomla store billing wrapper (SoomlaHandler, MyAssets, VirtualGood, Soomla.Profile.MarketInfo); no store is available here.
//
// Billing answers unpaid: a buy or a restore buys nothing and tells the host so. The ONLY way to
// own an item is a test's own call to SoomlaHandler.MarkBoughtForTest(itemId); the mark is kept
// in this process's memory only, for the persistent-data folder it was made in, so it lasts across
// a test's relaunches, a test's fresh folder starts with nothing bought, and no saved file,
// setting or start can mark an item bought.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
    public enum MarketInfo { Google }
}

public class VirtualGood
{
    public string itemId;
    public string price;
    public int percentOff;

    public VirtualGood(string itemId, string price)
    {
        this.itemId = itemId;
        this.price = price;
    }
}

/// <summary>
/// The goods the game sells.
/// </summary>
public static class MyAssets
{
    public static readonly VirtualGood NO_ADS = new VirtualGood("no_ads", "$1.99");

    internal static readonly VirtualGood[] Goods = { NO_ADS };
}

public class SoomlaHandler
{
    static readonly HashSet<string> bought = new HashSet<string>();

    static SoomlaHandler instance;
    public static SoomlaHandler Instance
    {
        get { return instance ?? (instance = new SoomlaHandler()); }
    }

    /// <summary>
    /// Tests only: marks the item bought, as a completed store purchase would.
    /// </summary>
    public static void MarkBoughtForTest(string itemId)
    {
        bought.Add(BoughtKey(itemId));
    }

    public VirtualGood GetItem(string itemId)
    {
        foreach (var good in MyAssets.Goods)
        {
            if (good.itemId == itemId)
            {
                return good;
            }
        }
        return null;
    }

    // The first good the player owns, or null.
    public VirtualGood GetIfAnyItemPurchased()
    {
        foreach (var good in MyAssets.Goods)
        {
            if (bought.Contains(BoughtKey(good.itemId)))
            {
                return good;
            }
        }
        return null;
    }

    static string BoughtKey(string itemId) => Application.persistentDataPath + "|" + itemId;

    public bool IfAnyItemPurchased()
    {
        return GetIfAnyItemPurchased() != null;
    }

    public void BuyProductID(string itemId)
    {
        EngineHost.Output?.Invoke("store: buying " + itemId + " failed: billing unavailable");
    }

    public void RestorePurchases()
    {
        EngineHost.Output?.Invoke("store: restore found no purchases");
    }
}
