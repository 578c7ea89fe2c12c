// Stand-in for the MoPub ads wrapper and SDK: it serves no ads and logs each call.
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnStartId = "interstitial-start";
    public const string _interstitialOnSelectionId = "interstitial-selection";
    public const string _interstitialOnExit = "interstitial-exit";
    public const string _interstitialOnPause = "interstitial-pause";
    public const string _interstitialOnGpEndId = "interstitial-end";

    public static void initBanner(string adUnitId, MoPubAdPosition position) => Debug.Log($"ads: initBanner {adUnitId} {position}");
    public static void showBanner() => Debug.Log("ads: showBanner");
    public static void hideBanner() => Debug.Log("ads: hideBanner");
    public static void loadAd(string adUnitId) => Debug.Log("ads: loadAd " + adUnitId);
    public static void showAd(string adUnitId) => Debug.Log("ads: showAd " + adUnitId);
}
