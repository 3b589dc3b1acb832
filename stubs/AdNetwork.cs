// Stand-in for the ad network that AdsManager shows ads through: no ad is fetched or shown; each
// is printed, and a rewarded video reports that it was watched to the end.
using System;
using UnityEngine;

public static class AdNetwork
{
    /// <summary>A test may set this false: rewarded videos are then closed before their end.</summary>
    public static bool watchedToEnd = true;

    public static void ShowInterstitial(string placement) { Debug.Log("Ad: interstitial " + placement); }

    public static void ShowRewardedVideo(string placement, Action<bool> onClosed)
    {
        Debug.Log("Ad: rewarded video " + placement + (watchedToEnd ? ", watched to the end" : ", closed early"));
        onClosed(watchedToEnd);
    }
}
