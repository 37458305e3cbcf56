// Stand-in for the MoPub ad service. It prints each request and never has an ad to give, so it
// calls nothing back. The ad-unit ids are made up.
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
	/// <summary>The preference that GameConstants.DisableAds writes when ads are removed.</summary>
	public static string _RemoveAdPrefs = GameConstants.string_Tag_For_InApp_Remove_Ads_Preference;
	public static string _bannerAdUnitId = "banner-unit";
	public static string _interstitialOnSelectionId = "interstitial-selection-unit";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end-unit";
	public static string _HeyZappVideoRewardId = "reward-video-unit";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("Ads: banner " + adUnitId + " set up at " + position); }
	public static void showBanner() { Debug.Log("Ads: banner shown"); }
	public static void hideBanner() { Debug.Log("Ads: banner hidden"); }
	public static void loadAd(string adUnitId) { Debug.Log("Ads: interstitial " + adUnitId + " loaded"); }
	public static void showAd(string adUnitId) { Debug.Log("Ads: interstitial " + adUnitId + " shown"); }
	public static void showLogs(bool show) { Debug.Log("Ads: logs " + (show ? "on" : "off")); }
	public static void initializeRewardVideo(string adUnitId) { Debug.Log("Ads: reward video " + adUnitId + " set up"); }
	public static void requestRewardVideo(string adUnitId) { Debug.Log("Ads: reward video " + adUnitId + " requested"); }
	public static void showRewardVideo(string adUnitId) { Debug.Log("Ads: reward video " + adUnitId + " shown"); }
}
