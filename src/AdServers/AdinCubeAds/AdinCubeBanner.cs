/*
 * Wraps the AdinCube banner API behind IAdinCubeBanner. On Start it loads small 320x50 banners,
 * and callers later show one at the top or bottom, or hide it.
 */
using UnityEngine;
using ZaltaRel.Ads.Relations;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.AdinCubeAds
{
    public class AdinCubeBanner : MonoBehaviour, IAdinCubeBanner
    {
        void Start()
        {
            RequestAd();
        }

        public void HideAd()
        {
            AdinCube.Banner.Hide();
        }

        public void RequestAd()
        {
            AdinCube.Banner.Load(global::AdinCube.Banner.Size.Small_320x50, global::AdinCube.Banner.Position.Bottom);
            // Loads a banner for each of the two positions that ShowAd can choose.
            AdinCube.Banner.Load(global::AdinCube.Banner.Size.Small_320x50, global::AdinCube.Banner.Position.Top);
        }

        public void ShowAd(ZaltaRel.Ads.Properties.BannerPos pos)
        {
            // Any BannerPos other than Top maps to the bottom position.
            AdinCube.Banner.Show(global::AdinCube.Banner.Size.Small_320x50,
                pos==ZaltaRel.Ads.Properties.BannerPos.Top?global::AdinCube.Banner.Position.Top
                : global::AdinCube.Banner.Position.Bottom);
        }
    }
}
