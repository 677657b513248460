using Soomla.Profile;
using UnityEngine;

public static class MarketURLHelper
{
    public static void OpenMarketUrl(string marketUrl, PromotionType type = PromotionType.None)
    {
        AnalyticsScript.Instance.SendEvent("GoingToMarket " + type.ToString(), MarketInfo.Google.ToString(), marketUrl);
        Application.OpenURL("market://details?id=" + marketUrl);
    }
}
