// Stand-in for the MoPub ads plugin: nothing is shown; calls are logged.
using UnityEngine;

public static class MoPub
{
	public static void showBanner(string adUnitId, bool shouldShow)
	{
		Debug.Log("MoPub: showBanner " + adUnitId + " " + shouldShow);
	}

	public static void destroyBanner(string adUnitId)
	{
		Debug.Log("MoPub: destroyBanner " + adUnitId);
	}

	public static void requestInterstitialAd(string adUnitId, string keywords)
	{
		Debug.Log("MoPub: requestInterstitialAd " + adUnitId);
	}

	public static void showInterstitialAd(string adUnitId)
	{
		Debug.Log("MoPub: showInterstitialAd " + adUnitId);
	}
}
