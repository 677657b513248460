/*
 * Static facade over the ad components attached to the same GameObject, collected in Awake as
 * IGenericAdTag. Callers choose ads by tag interface: requests, readiness checks and hides fan out
 * across all matching components, while the show methods use the first matching component that is
 * ready. The position used by the last partial-screen show is kept so ShowPartials can restore it
 * after a fullscreen ad ends. The static methods depend on Awake having filled AdsCollection, and
 * the remote-config check can turn AppConstants.ADS_REMOTE off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations;
using ZaltaRel.Ads.Relations.Shared;


namespace ZaltaRel.Ads.Manager
{
    public class AdManager : MonoBehaviour
    {
        const string NO_ADS_REMOTE_KEY= "no_ads_app_list";

        /// <summary>
        /// Minimum number of seconds between two ads shown through ShowAdT.
        /// </summary>
        const float INTERSTITIAL_OFFSET_TIME = 10f;
        /// <summary>
        /// A value of -1 means no ad has been shown through ShowAdT yet.
        /// </summary>
        static float _lastAdTime = -1f;
        public static IAd ad;
        static IGenericAdTag[] AdsCollection;
        static Counter _interstitialCounter;
        static BannerPos? _bannerPos;
        void Awake()
        {
            var remoteConfig=UnityEngine.RemoteSettings.GetString(NO_ADS_REMOTE_KEY, string.Empty);
            if(!string.IsNullOrEmpty(remoteConfig))
            {
                // The remote value is a dash-separated list; for example "x-all" splits into "x"
                // and "all", and the "all" entry turns ads off.
                var rsConfig = new List<string>(remoteConfig.Split(new char[] { '-' }));
                LogToGUI.Log(rsConfig);
                if (rsConfig.Contains("3.20") || rsConfig.Contains("all"))
                {
                    AppConstants.ADS_REMOTE = false;
                }
            }
            // Only components on this GameObject are collected, in GetComponents order, which
            // later decides which ad is tried first.
            AdsCollection = GetComponents<IGenericAdTag>();

        }

        void Start()
        {
            _interstitialCounter = new Counter(3);
        }


        public static bool IsAdReady(IGenericAdTag ad)
        {
            var isReady = false;
            var readyAd = ad as IAdReady;
            if (readyAd == null)
            {
               //foolproofing: if not IAdAvalilable, then it's available all the time.
                //left here in case there is no ads available at all but a app is requested. Give impression it's loaded.
                isReady = true;
            }
            else
            {
                isReady = readyAd.IsAdReady();
            }

            LogToGUI.Log("Ad status: " + (isReady ? "Ready" : "Not ready"));
            return isReady;
        }
        public static bool IsAdReady<T>() where T : IGenericAdTag
        {
            // Returns false without checking any component when ads are disabled or this is the
            // first run.
            if (AppConstants.SHOW_ADS && !AppConstants.IS_FIRST_TIME)
            {
                foreach (var t in AdsCollection)
                {
                    if (t is T)
                    {
                        if (IsAdReady(t))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static void RequestAd()
        {
            foreach (var t in AdsCollection)
            {
                RequestAd(t);
            }
        }



        /// <summary>
        /// Only matching components that are not ready are requested; RequestAd(ad) checks
        /// readiness again before requesting.
        /// </summary>
        public static void RequestAd<T>() where T : IGenericAdTag
        {
            foreach (var t in AdsCollection)
            {
                if (t is T)
                {
                    if (!IsAdReady(t))
                    {
                       RequestAd(t);
                    }
                }
            }
        }

        public static void Refresh()
        {
            GreedyGame.Runtime.GreedyGameAgent.Instance.startEventRefresh();
        }
        public static void RequestAd(IGenericAdTag ad)
        {
            var requestAd = ad as IRequestAd;
            // Components that do not implement IRequestAd are skipped.
            if (requestAd != null && !IsAdReady(ad))
            {
                requestAd.RequestAd();
            }
        }

        public static void ShowAdT<T, J>(J argument) where T : IGenericAdTag
        {
            // If an ad was shown at 5 s, a call at 12 s is skipped and leaves the time unchanged,
            // while a call at 16 s (11 s later) shows an ad.
            if(_lastAdTime<0 || Time.time - _lastAdTime > INTERSTITIAL_OFFSET_TIME)
            {
                _lastAdTime = Time.time;
                ShowAd<T, J>(argument);
            }
        }

        public static void ShowAd<T,J>(J argument) where T:IGenericAdTag
        {
            LogToGUI.Log("Ads::Show ads:: _*_ _*_");
            if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
            {
                // Every ad is hidden first, even when no matching ad turns out to be ready.
                AdManager.HideAd();
                foreach (var t in AdsCollection)
                {
                    if (t is T)
                    {
                        if (t is IPartialScreenTag) {
                            // The position is only recorded for partial-screen components; the
                            // cast yields null when J is not BannerPos.
                            _bannerPos = argument as BannerPos?;
                            LogToGUI.Log("Ads::Banner::" + _bannerPos.ToString());
                        } else
                        {
                            LogToGUI.Log("Ads::Banner::Not banner");
                        }
                        var showAd = t as IShowAd<J>;
                        if (showAd!=null)
                        {
                            if (IsAdReady(t))
                            {
                                showAd.ShowAd(argument);
                                // Stops after the first ready component is shown, so order in
                                // AdsCollection decides which network is used.
                                break;
                            }                        
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Matches only on IShowAd&lt;J&gt;, so ShowAd&lt;System.Action&gt; reaches components such
        /// as SuperAwesomeVideo; unlike the tagged overload it does not hide other ads first.
        /// </summary>
        public static void ShowAd<J>(J argument)
        {
            LogToGUI.Log("Ads::Show ads:: _*_");
            if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
            {
                foreach (var t in AdsCollection)
                {
                    if (t is IShowAd<J>)
                    {
                        var showAd = t as IShowAd<J>;
                        if (showAd != null)
                        {
                            if (IsAdReady(t))
                            {
                                showAd.ShowAd(argument);
                                break;
                            }
                        }

                    }

                }
            }
        }


        public static void ShowPartials()
        {
            // Does nothing until a partial-screen ad has been shown and its position recorded.
            if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS && _bannerPos!=null)
            {
                ShowAd<IPartialScreenTag,BannerPos>(_bannerPos.Value);
            }
        }

        public static void HideAd()
        {
            foreach (var t in AdsCollection)
            {
                HideAd(t);
            }
        }

        public static void HideAd<T>()
        {
            foreach (var t in AdsCollection)
            {
                if (t is T)
                {
                    HideAd(t);
                }

            }
        }

        public static void HideAd(IGenericAdTag ad)
        {
            var hideAd = ad as IHideAd;
            // Components without IHideAd are skipped silently.
            hideAd?.HideAd();
        }
    }
}
