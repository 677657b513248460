/*
 * Shows AdinCube interstitials and runs a caller's callback after the ad is hidden. Start
 * initialises the interstitial, and OnEnable and OnDisable subscribe OnAdFinished to the hidden
 * event only while the object is enabled. ShowAd stores the callback only when an ad is ready.
 * When the ad closes, PostAd waits for the end of the frame, calls AdManager.ShowPartials, then
 * invokes and clears the callback.
 */
using System;
using System.Collections;
using AdServers.GreedyGameAds;
using UnityEngine;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Relations;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.AdinCubeAds
{
    public class AdinCubeInterstitial : MonoBehaviour,IAdinCubeInterstitial
    {
        /// <summary>
        /// Pending callback, null when there is none; it is cleared after one call so it runs at
        /// most once per shown ad.
        /// </summary>
        Action _onAdFinished;
        void Start()
        {
            AdinCube.Interstitial.Init();
        }

        void OnEnable()
        {
            AdinCubeInterstitialEventManager.OnAdHidden += OnAdFinished;
        }
        void OnDisable()
        {
            AdinCubeInterstitialEventManager.OnAdHidden -= OnAdFinished;
        }

        IEnumerator PostAd()
        {
            // Runs the follow-up after the current frame ends rather than inside the hidden event
            // itself.
            yield return new WaitForEndOfFrame();
            AdManager.ShowPartials();
            if (_onAdFinished != null)
            {
                Debug.Log("Adincube::interstitial callback");
                _onAdFinished();
                _onAdFinished = null;
            }
        }

        public bool IsAdReady()
        {
            return AdinCube.Interstitial.IsReady();
        }

        public void OnAdFinished()
        {
            StartCoroutine(PostAd());
        }

        public void ShowAd(Action onAdFinished)
        {
            // With no ready ad, nothing is shown and onAdFinished is never called.
            if (AdinCube.Interstitial.IsReady())
            {
                _onAdFinished = onAdFinished;
                AdinCube.Interstitial.Show();
            }
        }
    }
}
