namespace RENBEVIO.Ads
{
    /// <summary>
    /// Asks the network for an ad.
    /// </summary>
    public interface IRequestAd
    {
        void RequestAd();
    }
}
