// Stand-in for the SuperAwesome publisher SDK (tv.superawesome.sdk.publisher: SAVideoAd, SAInterstitialAd, SABannerAd, SAEvent); the SDK is not available here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace tv.superawesome.sdk.publisher
{
    // Callers only act on an ad closing.
    public enum SAEvent { adClosed }

    /// <summary>
    /// The loaded placements of one full-screen format: a load makes the placement ready, a play
    /// uses it up, tells the host and closes at once (adClosed).
    /// </summary>
    class SAPlacements
    {
        readonly string kind;
        readonly HashSet<int> loaded = new HashSet<int>();
        Action<int, SAEvent> callback;

        public SAPlacements(string kind)
        {
            this.kind = kind;
        }

        public void SetCallback(Action<int, SAEvent> value)
        {
            callback = value;
        }

        public void Load(int placementId)
        {
            loaded.Add(placementId);
        }

        public bool HasAdAvailable(int placementId)
        {
            return loaded.Contains(placementId);
        }

        public void Play(int placementId)
        {
            if (loaded.Remove(placementId))
            {
                EngineHost.Output?.Invoke("ad shown: superawesome " + kind + " " + placementId);
                callback?.Invoke(placementId, SAEvent.adClosed);
            }
        }
    }

    // The configuration calls (test mode, parental gate, orientation, buttons) change how the
    // real SDK draws its ad; with nothing drawn here they have nothing to change.
    public static class SAVideoAd
    {
        static readonly SAPlacements placements = new SAPlacements("video");

        public static void setCallback(Action<int, SAEvent> callback) { placements.SetCallback(callback); }
        public static void load(int placementId) { placements.Load(placementId); }
        public static bool hasAdAvailable(int placementId) { return placements.HasAdAvailable(placementId); }
        public static void play(int placementId) { placements.Play(placementId); }

        public static void setConfigurationProduction() { }
        public static void disableTestMode() { }
        public static void disableParentalGate() { }
        public static void setOrientationLandscape() { }
        public static void disableBackButton() { }
        public static void disableSmallClickButton() { }
        public static void disableCloseButton() { }
        public static void enableCloseAtEnd() { }
    }

    public static class SAInterstitialAd
    {
        static readonly SAPlacements placements = new SAPlacements("interstitial");

        public static void setCallback(Action<int, SAEvent> callback) { placements.SetCallback(callback); }
        public static void load(int placementId) { placements.Load(placementId); }
        public static bool hasAdAvailable(int placementId) { return placements.HasAdAvailable(placementId); }
        public static void play(int placementId) { placements.Play(placementId); }

        public static void setConfigurationProduction() { }
        public static void disableTestMode() { }
        public static void disableParentalGate() { }
        public static void setOrientationLandscape() { }
        public static void disableBackButton() { }
    }

    /// <summary>
    /// A banner stays on screen from play until close; close drops the loaded ad.
    /// </summary>
    public class SABannerAd
    {
        int placementId;
        bool loaded;
        bool shown;
        bool top;

        public static SABannerAd createInstance()
        {
            return new SABannerAd();
        }

        public void disableTestMode() { }
        public void disableParentalGate() { }

        public void load(int placementId)
        {
            this.placementId = placementId;
            loaded = true;
        }

        public bool hasAdAvailable()
        {
            return loaded;
        }

        public void setPositionTop() { top = true; }
        public void setPositionBottom() { top = false; }

        public void play()
        {
            if (loaded)
            {
                shown = true;
                EngineHost.Output?.Invoke("ad shown: superawesome banner " + placementId + (top ? " Top" : " Bottom"));
            }
        }

        public void close()
        {
            if (shown)
            {
                EngineHost.Output?.Invoke("ad hidden: superawesome banner " + placementId);
            }
            shown = false;
            loaded = false;
        }
    }
}
