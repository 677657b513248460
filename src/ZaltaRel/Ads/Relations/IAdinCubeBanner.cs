using RENBEVIO.Ads;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

namespace ZaltaRel.Ads.Relations
{
    /// <summary>
    /// The AdinCube banner: shown at a position, hidden, requested.
    /// </summary>
    public interface IAdinCubeBanner : IBannerTag, IShowAd<BannerPos>, IHideAd, IRequestAd
    {
    }
}
