using UnityEngine;
using Prime31;

/// <summary>
/// Interstitials through MoPub and rewarded videos through Supersonic.
/// </summary>
public static class RALVENIXAdHelper
{
	static float lastInterstitialTime;

	/// <summary>
	/// Shows an interstitial once InterstitialTimer seconds have passed since the last one.
	/// </summary>
	public static void CheckForInterstitial ()
	{
		if (Time.time - lastInterstitialTime >= RALVENIXGameConstants.InterstitialTimer) {
			lastInterstitialTime = Time.time;
			MoPub.showInterstitialAd (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID);
		}
	}

	public static void ShowRewardedVideo ()
	{
		if (Supersonic.Agent.isRewardedVideoAvailable ()) {
			Supersonic.Agent.onRewardedVideoAdRewarded += OnRewardedVideoAdRewarded;
			Supersonic.Agent.showRewardedVideo ();
		}
	}

	/// <summary>
	/// A video watched from the Store pays RewardVideo_Coins.
	/// </summary>
	static void OnRewardedVideoAdRewarded ()
	{
		Supersonic.Agent.onRewardedVideoAdRewarded -= OnRewardedVideoAdRewarded;
		if (RALVENIXGameConstants.isRewardFromStore) {
			RALVENIXGameConstants.isRewardFromStore = false;
			P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () + RALVENIXGameConstants.RewardVideo_Coins);
			RALVENIXGameConstants.NoOFAdsWatchedForCoins++;
		}
	}
}
