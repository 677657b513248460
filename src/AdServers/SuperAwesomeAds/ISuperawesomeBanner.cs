using RENBEVIO.Ads;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.SuperAwesomeAds
{
    /// <summary>
    /// The SuperAwesome banner: shown at a position, hidden, requested, asked for readiness.
    /// </summary>
    public interface ISuperawesomeBanner : IBannerTag, IShowAd<BannerPos>, IHideAd, IAdReady, IRequestAd
    {
    }
}
