namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Shows an ad with an argument of type J, such as a position or a completion callback.
    /// </summary>
    public interface IShowAd<J>
    {
        void ShowAd(J j);
    }
}
