using UnityEngine;
using Prime31;

/// <summary>
/// Global state shared by the menus and the levels, apart from RALVENIXGameConstants.
/// </summary>
public class GameConstants
{
	public enum Scenes
	{
		LEVEL_SELECT,
		FREE
	}

	public enum Modes
	{
		City_test,
		Snow,
		Rain,
		Road_Signs,
		Parking_garage,
		Parking,
		Free
	}

	public static GameConstants constants = new GameConstants ();

	public Scenes currentScene;
	public Modes currentMode;

	// The car and camera pose kept over a reload of the city.
	public bool keepPlayerStats;
	public Vector3 playerPos;
	public Vector3 playerRot;
	public Vector3 cameraPos;
	public Vector3 cameraRot;
	public Vector3 playerVelocity;

	/// <summary>
	/// The same saved flag as RALVENIXGameConstants.ComboPurchased.
	/// </summary>
	public static bool ComboPurchased {
		get { return RALVENIXGameConstants.ComboPurchased; }
		set { RALVENIXGameConstants.ComboPurchased = value; }
	}

	/// <summary>
	/// Settings saves the slider under "sensitivity".
	/// </summary>
	public static float tiltSensitivity {
		get { return PlayerPrefs.GetFloat ("sensitivity", 1f); }
		set { PlayerPrefs.SetFloat ("sensitivity", value); }
	}

	public static bool isReviveOn = false;
	public static int signaldemage;
	public static int citydamage;
	public static int gameplayCount;
	public static int collectedStars;
	public static bool isAndroidPhone = false;
	public static int camCounter;
	public static string fromScreen = string.Empty;
	public static bool ShowNewChapterBlip;
	public static bool homeFromLevelEnd;
	public static bool comingFromCarUnlockPopUp;
	public static int totalStars;
	// 1 or 2 picks the car-unlock popup.
	public static int popupNumber = 1;
	// Remote switch for the rate-us reward; off unless turned on.
	public static bool dynamic_rateus = false;

	public static void ShowRateUsPopUp ()
	{
		EtceteraAndroid.showAlert ("RATE US", "ENJOYING " + RALVENIXGameConstants.APPName + "? PLEASE RATE US.", "OK");
	}
}
