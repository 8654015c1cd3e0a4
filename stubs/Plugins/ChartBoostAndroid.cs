// Stand-in for the ChartBoost ad network's Android plug-in (an ad service, not rebuilt): nothing
// is fetched or shown. An interstitial shown for a cached location finishes at once and raises
// didFinishInterstitialEvent with the location; the "more apps" page is reported when shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChartBoostAndroid
{
    private static HashSet<string> enCache = new HashSet<string>();
    private static bool masAppsEnCache;

    public static void cacheInterstitial(string location) { enCache.Add(location); }

    public static void showInterstitial(string location)
    {
        if (!enCache.Remove(location)) return;
        ChartBoostAndroidManager.didFinishInterstitial(location);
    }

    public static void cacheMoreApps() { masAppsEnCache = true; }

    public static void showMoreApps()
    {
        if (!masAppsEnCache) return;
        masAppsEnCache = false;
        Debug.Log("[ad network stand-in] more apps page shown");
    }
}

public static class ChartBoostAndroidManager
{
    public static event Action<string> didFinishInterstitialEvent;

    internal static void didFinishInterstitial(string location)
    {
        if (didFinishInterstitialEvent != null) didFinishInterstitialEvent(location);
    }
}
