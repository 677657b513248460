/*
 * Wraps the SuperAwesome video SDK as one of the ad components that AdManager finds, loading a
 * video at Start and playing it on request. When the SDK reports the ad closed, OnAdFinished
 * starts a coroutine that waits for the end of the frame, restores partial-screen ads, runs the
 * caller's completion callback and loads the next video. The callback given to ShowAd is kept in a
 * field, so only the most recent caller is notified.
 */
using System.Collections;
using UnityEngine;
using tv.superawesome.sdk.publisher;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.SuperAwesomeAds
{
    public class SuperAwesomeVideo : MonoBehaviour, ISuperawesomeVideo, IFullScreenTag, IVideoTag, IAdComplete, IShowAd<System.Action>, IAdReady, IRequestAd, IGenericAdTag
    {
        /// <summary>
        /// Set by ShowAd and run by PostAd; it is not cleared after running, so a later close
        /// without a new ShowAd runs the same callback again.
        /// </summary>
        System.Action OnAdComplete;
        void Start()
        {
            //////////////Video///////////////////
            SAVideoAd.setCallback(delegate (int videoPlacementId, SAEvent evt)
            {
                // Only the close event triggers the finish path; every other SDK event is ignored.
                if (evt == SAEvent.adClosed)
                {
                    OnAdFinished();
                }
            });
            RequestAd();
        }

        IEnumerator PostAd()
        {
            // Defers the follow-up work to the end of the current frame instead of running it
            // inside the SDK callback.
            yield return new WaitForEndOfFrame();
            LogToGUI.Log("SuperAwesome::Video::Ad finished");
            AdManager.ShowPartials();
            OnAdComplete?.Invoke();
            RequestAd();
        }

        #region IShowAd
        public void ShowAd(System.Action OnAdComplete)
        {
            this.OnAdComplete = OnAdComplete;
            // The availability result is only logged; play is called whether or not an ad is
            // loaded.
            var isAvailable = SAVideoAd.hasAdAvailable(MySuperawesome.videoPlacementId);

            LogToGUI.Log("Superawesome::reward::showing: " + isAvailable.ToString());
            SAVideoAd.play(MySuperawesome.videoPlacementId);
        }
        #endregion

        #region IRequestAd
        public void RequestAd()
        {
            SAVideoAd.load(MySuperawesome.videoPlacementId);
        }
        #endregion

        #region IAd ready
        public bool IsAdReady()
        {
            var isAvailable = SAVideoAd.hasAdAvailable(MySuperawesome.videoPlacementId);
            return isAvailable;
        }

        #endregion

        #region IAdComplete
        public void OnAdFinished()
        {
            StartCoroutine(PostAd());
        }
        #endregion


        /// <summary>
        /// Registers a close handler on the interstitial SDK that routes to the same finish path as
        /// the video.
        /// </summary>
        void OnSuperawesomeVideoAdClosed()
        {
            SAInterstitialAd.setCallback(delegate (int interstitalPlacementId, SAEvent evt)
            {
                if (evt == SAEvent.adClosed)
                {
                    OnAdFinished();
                }
            });
        }
    }
}
