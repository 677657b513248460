using System;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Relations.Shared;

namespace ZaltaRel.Ads.Relations
{
    /// <summary>
    /// The AdinCube interstitial: full screen, shown with a callback for when it closes.
    /// </summary>
    public interface IAdinCubeInterstitial : IInterstitialTag, IFullScreenTag, IShowAd<Action>, IAdReady, IAdComplete
    {
    }
}
