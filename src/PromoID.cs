using UnityEngine;

[System.Serializable]
public class PromoID
{
    /// <summary>
    /// Class specifying promoID for apps on market place. ID is specific for different market places with a hae structure.
    /// </summary>
    public string googleMarketId;
    public string amazonMarketId;
    public string iosMarketId;
    /// <summary>
    /// Always returns the Google id, whatever the store.
    /// </summary>
    public string GetUrl()
    {
        return googleMarketId;
    }
}
