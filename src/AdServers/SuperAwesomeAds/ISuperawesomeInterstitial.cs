using System;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.SuperAwesomeAds
{
    /// <summary>
    /// The SuperAwesome interstitial: full screen, shown with a callback for when it closes.
    /// </summary>
    public interface ISuperawesomeInterstitial : IInterstitialTag, IFullScreenTag, IShowAd<Action>, IAdReady, IRequestAd, IAdComplete
    {
    }
}
