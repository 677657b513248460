namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Hides an ad that is on screen.
    /// </summary>
    public interface IHideAd
    {
        void HideAd();
    }
}
