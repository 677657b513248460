namespace RENBEVIO.Ads
{
    /// <summary>
    /// Whether an ad is loaded and can be shown.
    /// </summary>
    public interface IAdReady
    {
        bool IsAdReady();
    }
}
