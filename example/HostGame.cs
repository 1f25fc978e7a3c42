using UnityEngine;
using UnityEngine.SceneManagement;

// Unity's part at start-up: a fresh engine, the saved prefs, the build's scenes, then the first scene.
public static class HostGame
{
	public static void Boot(string prefsFile, string configUrl, bool offline)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = prefsFile ?? "playerprefs.json";
		PlayerPrefs.Load();
		if (configUrl != null)
			RALVENIXGameConstants.dynamicDataLink = configUrl;
		if (offline)
			Application.internetReachability = NetworkReachability.NotReachable;
		MenuScenes.Register();
		LevelScenes.Register();
		SceneManager.LoadScene("Main");
		// Main loads at the end of the first frame; the Intro its MainController asks for, at the end of the second.
		Engine.Frame();
		Engine.Frame();
	}
}
