/*
 * Shows AdinCube rewarded ads and calls back after the ad is hidden, in the same way as
 * AdinCubeInterstitial. Start fetches an ad, and the hidden event is subscribed only while the
 * object is enabled. ShowAd keeps the callback only if an ad is ready. PostAd waits for the end of
 * the frame, calls AdManager.ShowPartials, then runs and clears the callback.
 */
using System;
using System.Collections;
using UnityEngine;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Relations;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.AdinCubeAds
{
    public class AdinCubeRewarded : MonoBehaviour,IAdinCubeReward
    {
        Action _onAdFinished;
        void Start ()
        {
            AdinCube.Rewarded.Fetch ();
        }
        void OnEnable()
        {
            AdinCubeRewardedEventManager.OnAdHidden += OnAdFinished;
        }
        void OnDisable()
        {
            AdinCubeRewardedEventManager.OnAdHidden -= OnAdFinished;
        }

        IEnumerator PostAd()
        {
            yield return new WaitForEndOfFrame();
            AdManager.ShowPartials();
            if (_onAdFinished != null)
            {
                _onAdFinished();
                // Clearing the callback stops a later hidden event from running it a second time.
                _onAdFinished = null;
            }
        }

        public bool IsAdReady()
        {
            return AdinCube.Rewarded.IsReady();
        }

        public void OnAdFinished()
        {
            StartCoroutine(PostAd());
        }

        public void ShowAd(Action onAdFinished)
        {
            // When no ad is ready, neither the ad nor the callback runs, so the caller gets no
            // notification.
            if (IsAdReady())
            {
                _onAdFinished = onAdFinished;
                AdinCube.Rewarded.Show();
            }
        }
    }
}
