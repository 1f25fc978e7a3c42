using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The mode-select menu's shared state, and the jumps straight into a chapter.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public static MainMenu menu;
	public static bool FreeModeDownload;

	public bool overrideAds;
	public GameObject ExitPopUp;
	public GameObject carselectcanvas;

	void Awake ()
	{
		menu = this;
	}

	public void OpenBasementParking ()
	{
		OpenCityDriving (GameConstants.Modes.Parking_garage);
	}

	public void openRoadSigns ()
	{
		OpenCityDriving (GameConstants.Modes.Road_Signs);
	}

	public void OpencarTest ()
	{
		OpenCityDriving (GameConstants.Modes.City_test);
	}

	/// <summary>
	/// Free drive is picked, and unlocked, on the chapter screen.
	/// </summary>
	public void OpenFreeDrive ()
	{
		GameConstants.constants.currentScene = GameConstants.Scenes.FREE;
		GameConstants.constants.currentMode = GameConstants.Modes.Free;
		RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
		SceneManager.LoadScene ("ChapterSelect");
	}

	void OpenCityDriving (GameConstants.Modes mode)
	{
		GameConstants.constants.currentScene = GameConstants.Scenes.LEVEL_SELECT;
		GameConstants.constants.currentMode = mode;
		RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
		RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
		SceneManager.LoadScene ("LevelSelect");
	}
}
