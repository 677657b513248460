// Stand-in for the AdinCube ad SDK (AdinCube.Banner/Interstitial/Rewarded and its event managers); the SDK is not available here.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A load makes an ad ready; a show tells the host ("ad shown: ...") and a full-screen ad is
/// closed at once through its event manager's OnAdHidden.
/// </summary>
public static class AdinCube
{
    // The key only names the app to the ad network: nothing here depends on it.
    public static void SetAndroidAppKey(string appKey)
    {
    }

    public static class Banner
    {
        public enum Size { Small_320x50 }
        public enum Position { Top, Bottom }

        static readonly HashSet<Position> loaded = new HashSet<Position>();
        static Position? shown;

        public static void Load(Size size, Position position)
        {
            loaded.Add(position);
        }

        public static void Show(Size size, Position position)
        {
            if (loaded.Contains(position))
            {
                shown = position;
                EngineHost.Output?.Invoke("ad shown: adincube banner " + position);
            }
        }

        public static void Hide()
        {
            if (shown != null)
            {
                EngineHost.Output?.Invoke("ad hidden: adincube banner " + shown.Value);
                shown = null;
            }
        }
    }

    public static class Interstitial
    {
        static bool ready;

        // The SDK keeps an interstitial cached from Init on, so it stays ready after a show.
        public static void Init()
        {
            ready = true;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            if (ready)
            {
                EngineHost.Output?.Invoke("ad shown: adincube interstitial");
                AdinCubeInterstitialEventManager.RaiseAdHidden();
            }
        }
    }

    public static class Rewarded
    {
        static bool ready;

        // One fetched rewarded ad serves one show.
        public static void Fetch()
        {
            ready = true;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            if (ready)
            {
                ready = false;
                EngineHost.Output?.Invoke("ad shown: adincube rewarded");
                AdinCubeRewardedEventManager.RaiseAdHidden();
            }
        }
    }
}

public static class AdinCubeInterstitialEventManager
{
    public static event Action OnAdHidden;

    internal static void RaiseAdHidden()
    {
        OnAdHidden?.Invoke();
    }
}

public static class AdinCubeRewardedEventManager
{
    public static event Action OnAdHidden;

    internal static void RaiseAdHidden()
    {
        OnAdHidden?.Invoke();
    }
}
