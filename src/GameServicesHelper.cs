using Prime31;

/// <summary>
/// Sign-in and achievements through Play Game Services.
/// </summary>
public static class GameServicesHelper
{
	public static void UnlockAchievements (string achievementId)
	{
		PlayGameServices.unlockAchievement (achievementId, true);
	}

	public static bool isAuthenticated ()
	{
		return PlayGameServices.isSignedIn ();
	}

	public static void showAchievements ()
	{
		PlayGameServices.showAchievements ();
	}

	/// <summary>
	/// Signs in; when asked and the sign-in succeeded, shows the achievements next.
	/// </summary>
	public static void SignIn (bool showAchievementsAfter)
	{
		PlayGameServices.authenticate ();
		if (showAchievementsAfter && PlayGameServices.isSignedIn ())
			PlayGameServices.showAchievements ();
	}
}
