// Stand-in for the Supersonic ads agent: a rewarded video is always available and completes at once.
using System;
using UnityEngine;

namespace Supersonic
{
	public static class Agent
	{
		public static event Action onRewardedVideoAdRewarded;

		public static bool isRewardedVideoAvailable()
		{
			return true;
		}

		public static void showRewardedVideo()
		{
			Debug.Log("Supersonic: showRewardedVideo (completes at once)");
			if (onRewardedVideoAdRewarded != null)
				onRewardedVideoAdRewarded();
		}
	}
}
