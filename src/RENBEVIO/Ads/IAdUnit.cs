namespace RENBEVIO.Ads
{
    /// <summary>
    /// One ad unit of an AdStack: shown, hidden, asked for readiness and requested.
    /// </summary>
    public interface IAdUnit : IAd, IAdReady, IRequestAd
    {
    }
}
