using AdServers.AdinCubeAds;
using AdServers.GreedyGameAds;
using AdServers.SuperAwesomeAds;
using UnityEngine;
using UnityEngine.UI;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Startup's ad object: the SDK set-ups and the units AdManager picks from by tag and
        /// readiness, in this order of priority.
        /// </summary>
        static void AdUnits()
        {
            GameObject go = Persistent("AdManager");
            go.Add<AdinCubeBanner>();
            go.Add<AdinCubeInterstitial>();
            go.Add<AdinCubeRewarded>();
            go.Add<SuperawesomeBanner>();
            go.Add<SuperawesomeInterstitial>();
            go.Add<SuperAwesomeVideo>();
            go.Add<GreedyPartial>();
            go.Add<MyAdinCube>();
            go.Add<MySuperawesome>();
            go.Add<MyGreedyGame>();
            go.Add<AdManager>();
        }

        /// <summary>A scene's banner or partial-screen ad.</summary>
        static ShowAds SceneAd(Transform parent, AdType type)
        {
            ShowAds ads = Go("Ads", parent).Add<ShowAds>();
            ads.adtype = type;
            return ads;
        }

        /// <summary>
        /// A scene's ad as a GreedyGame floating unit: its tappable image, or the base ad of that
        /// type when GreedyGame is off.
        /// </summary>
        static GreedyShowAds GreedyAd(Transform canvas, AdType type, AdConstants.Ads unit, Vector2 position)
        {
            GameObject go = Ui("GreedyAds", canvas, position);
            RawImage image = Ui("AdImage", go.transform).Add<RawImage>();
            image.gameObject.Add<Button>();
            GreedyShowAds ads = go.Add<GreedyShowAds>();
            ads.adtype = type;
            ads.ad = unit;
            ads.rawImage = image;
            return ads;
        }

        /// <summary>A GreedyGame floating unit (pushed on GreedyPartial's stack while enabled).</summary>
        static FloatingRawImage FloatingAd(Transform parent, AdConstants.Ads unit, Vector2 position)
        {
            GameObject go = Ui("FloatingAd", parent, position);
            go.Add<RawImage>();
            FloatingRawImage ad = go.Add<FloatingRawImage>();
            ad.ad = unit;
            return ad;
        }

        /// <summary>A GreedyGame native unit drawn as a UI image.</summary>
        static NativeRawImage NativeAd(Transform parent, AdConstants.Ads unit, Vector2 position)
        {
            GameObject go = Ui("NativeAd", parent, position);
            go.Add<RawImage>();
            NativeRawImage ad = go.Add<NativeRawImage>();
            ad.ad = unit;
            return ad;
        }

        /// <summary>The main scene's ads, on its ads object (shown once the tutorial is done): the bottom GreedyGame floating ad and the top native one.</summary>
        static partial void AddAdParts(Transform canvas, GameObject ads)
        {
            GreedyAd(ads.transform, AdType.Banner_Bottom, AdConstants.Ads.MAINSCENE_BR_C, new Vector2(0, -480));
            NativeAd(ads.transform, AdConstants.Ads.MAINSCENE_TOP_N, new Vector2(0, 480));
        }
    }
}
