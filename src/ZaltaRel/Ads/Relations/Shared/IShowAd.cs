namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Shows an ad with an argument of type T, such as a position or a completion callback.
    /// </summary>
    public interface IShowAd<T>
    {
        void ShowAd(T argument);
    }
}
