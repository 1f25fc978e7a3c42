// Stand-in for Prime31's PlayGameServices: Google Play sign-in that never signs in; calls are logged.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool isSignedIn()
		{
			return false;
		}

		public static void authenticate()
		{
			Debug.Log("PlayGameServices: authenticate (stays signed out)");
		}

		public static void showAchievements()
		{
			Debug.Log("PlayGameServices: showAchievements");
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices: unlockAchievement " + achievementId);
		}
	}
}
