using System;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Relations.Shared;

namespace ZaltaRel.Ads.Relations
{
    /// <summary>
    /// The AdinCube rewarded video: full screen, shown with a callback for when it closes.
    /// </summary>
    public interface IAdinCubeReward : IFullScreenTag, IVideoTag, IShowAd<Action>, IAdReady, IAdComplete
    {
    }
}
