namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Tags an interstitial unit, so AdManager can pick it by type.
    /// </summary>
    public interface IInterstitialTag : IGenericAdTag
    {
    }
}
