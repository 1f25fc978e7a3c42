using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a level from the GameOver and Pause screens, the way LevelSelect and ChapterSelect do.
/// Kept across scenes.
/// </summary>
public class LevelDataManager : MonoBehaviour
{
	public static LevelDataManager instance;

	void Awake ()
	{
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void RestartLevel (int levelNumber)
	{
		StartScene (LevelSceneName (levelNumber), "roadsigns");
	}

	public void LoadNextLevel (int levelNumber)
	{
		StartScene (LevelSceneName (levelNumber), "roadsigns");
	}

	/// <summary>
	/// The free drive restarts in the world it was started in: day, or dusk as ChapterSelect chose it.
	/// </summary>
	public void RestartFreeDrive ()
	{
		StartScene ("Level_free", SceneManager.GetActiveScene ().name == "roadsigns_dusk" ? "roadsigns_dusk" : "roadsigns");
	}

	string LevelSceneName (int levelNumber)
	{
		if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
			return "Level_2_" + levelNumber;
		return "Level_1_" + levelNumber;
	}

	void StartScene (string levelName, string world)
	{
		// Pause calls this with the game stopped; the wait below needs time to run.
		Time.timeScale = 1;
		SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		StartCoroutine (StartSceneCo (levelName, world));
	}

	IEnumerator StartSceneCo (string levelName, string world)
	{
		// Gives the additive Loading scene time to appear before the single-mode load below
		// replaces every open scene.
		yield return new WaitForSeconds (0.1f);
		SceneManager.LoadScene (world);
		// Must follow the single load, which would otherwise unload the level just added.
		SceneManager.LoadScene (levelName, LoadSceneMode.Additive);
	}
}
