using System;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.SuperAwesomeAds
{
    /// <summary>
    /// The SuperAwesome video: full screen, shown with a callback for when it closes.
    /// </summary>
    public interface ISuperawesomeVideo : IFullScreenTag, IVideoTag, IShowAd<Action>, IAdReady, IRequestAd, IAdComplete
    {
    }
}
