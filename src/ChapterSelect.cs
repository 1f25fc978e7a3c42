/*
 * Drives the chapter-select menu: it shows the coin balance, keeps the free-drive and challenge
 * modes locked until a one-time coin unlock, and moves to other scenes. Start fills the labels
 * from the stored unlock flags, stores a default car, may show the location-permission popup and
 * removes a leftover Pause scene. Opening a locked mode shows one popup if the player can afford
 * it and another if not. The unlock handlers take the coins, store the flag and show a
 * congratulations popup, whose drive-now button leads on to level select or the time panel.
 * StartFreeModeScene then loads the chosen free-drive scene behind a loading overlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using UnityEngine.UI;
using Prime31;
using System.Collections;
using VoxelBusters.NativePlugins.Internal;

public class ChapterSelect : MonoBehaviour
{

	public Text coinBalance;
	public GameObject permissionPopup;

	/// <summary>
	/// Static, so it keeps its value when scenes reload for the rest of the run. It stops the
	/// rationale popup in Start from showing more than once per run, while the stored
	/// LocationPermissionAsked key covers the very first prompt across runs.
	/// </summary>
	public static bool HasAskedForPermission = false;

	public Image CharacterImginPermission;

	public Button PromoBtn_1;
	public Button PromoBtn_2;
	public Button PromoBtn_3;

	private Sprite happyFace;

	public GameObject FreeDriveLockedPopUp;
	public GameObject FreeDriveUnLockedPopUp;

	public GameObject CongratsPopUp;

	public GameObject ChallengeLockedPopUp;
	public GameObject ChallengeUnLockedPopUp;
	public GameObject ChallengeCongratsPopUp;

	public Text totalCoins;
	public Text totalCoinsChallenge;

	public Text FreeDriveRequiredCoins;
	public Text ChallengeRequiredCoins;

	
	/// <summary>
	/// Set in Awake to the first instance only; a later ChapterSelect never replaces it.
	/// </summary>
	public static ChapterSelect _inst;
	

	public Sprite Default_1;
	public Sprite Default_2;
	public Sprite Default_3;

	public GameObject TimePanel;
	public GameObject ProfilePanel;
	void Awake()
	{
		if (_inst == null)
		{
			_inst = this;
		}
	}

	void Start ()
	{
        // A mode counts as unlocked when its key is present in P31Prefs, whatever value it holds.
        // While the key is absent, the required-coin label is shown with the unlock cost.
        coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();

		if (!Prime31.P31Prefs.hasKey ("IsFreeDriveUnlocked")) {
			FreeDriveRequiredCoins.gameObject.SetActive (true);
			FreeDriveRequiredCoins.text = RALVENIXGameConstants.UnlockFreeDrive_Coins.ToString ();
		} else {
			FreeDriveRequiredCoins.gameObject.SetActive (false);
		}

		if (!Prime31.P31Prefs.hasKey ("IsChallengeUnlocked")) {
			ChallengeRequiredCoins.gameObject.SetActive (true);
			ChallengeRequiredCoins.text = RALVENIXGameConstants.UnlockChallenges_Coins.ToString ();
		} else {
			ChallengeRequiredCoins.gameObject.SetActive (false);
		}

		// On first launch no car is selected yet, so the name of the first entry in CarProperties'
		// list is stored as the current car and the last index is reset to 0.
		if(!PlayerPrefs.HasKey("CurrentCar"))
		{
			PlayerPrefs.SetString("CurrentCar",CarProperties._instance.Cars[0]._CarName);
			PlayerPrefs.Save();

			RALVENIXGameConstants.Last_Current_Index = 0;
		}

		string androidPermission = "android.permission.ACCESS_COARSE_LOCATION";

		// The first branch runs when the permission is not granted and has never been asked for on
		// this device; the PlayerPrefs key makes it fire once ever. The second runs when the
		// permission is still not granted, Android reports that a rationale should be shown after
		// an earlier denial, and the popup has not yet appeared this run.
		if (!EtceteraAndroid.checkSelfPermission (androidPermission) && !PlayerPrefs.HasKey ("LocationPermissionAsked"))
		{
			GAHelper.LogEvent ("Permission popup", "Tapped");
			PlayerPrefs.SetInt ("LocationPermissionAsked", 1);

			HasAskedForPermission = true;
			permissionPopup.SetActive (true);
		}
		else if(!EtceteraAndroid.checkSelfPermission(androidPermission) && EtceteraAndroid.shouldShowRequestPermissionRationale(androidPermission) && !HasAskedForPermission)
		{
			GAHelper.LogEvent ("Permission popup", "Tapped");
			HasAskedForPermission = true;

			permissionPopup.SetActive(true);
		}

		// If the additive Pause scene is still loaded, it is unloaded and time is restored. Time
		// scale is then set to 1 again on every path.
		if (GetLoadedSceneByName ("Pause")) {
			
			SceneManager.UnloadScene ("Pause");
			Time.timeScale = 1;
		}

		Time.timeScale = 1;
    }

	/// <summary>
	/// Hides the explanation popup, then asks for the system permission half a second later. Invoke
	/// calls the method by its name string, so that string must keep matching
	/// ShowNativePermissionPopup.
	/// </summary>
	public void RequestPermission()
	{
		permissionPopup.SetActive (false);

		Invoke ("ShowNativePermissionPopup", 0.5f);
	}

	void ShowNativePermissionPopup()
	{
		EtceteraAndroid.requestPermissions(new string[]{ "android.permission.ACCESS_COARSE_LOCATION" }, 575757);
	}

	/// <summary>
	/// Runs every frame, so coin changes made elsewhere, such as in the additively loaded Store
	/// scene, show up at once.
	/// </summary>
	void Update()
	{
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
	}

	/// <summary>
	/// Checks each loaded scene's name in turn; returns false when none matches.
	/// </summary>
	public bool GetLoadedSceneByName(string name)
	{
		for(int i = 0;i < SceneManager.sceneCount; i++)
		{
			if (SceneManager.GetSceneAt (i).name == name) 
			{
				return true;
			}
		}

		return false;
	}

	private Sprite GetSpriteFromResources(string name)
	{
		Texture2D tex = Resources.Load (name) as Texture2D;

		Sprite mySprite = Sprite.Create(tex, new Rect(0f,0f,tex.width, tex.height), new Vector2(0.5f, 0.5f), 100);

		return mySprite;

	}

	public void OpenCityDrive()
	{
		GAHelper.LogEvent ("Select Chapter 1", "Tapped");

		RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
		RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
		SceneManager.LoadScene ("LevelSelect");
	}

	/// <summary>
	/// If challenges are locked, the unlock popup appears when the balance covers the cost;
	/// otherwise the locked popup shows the current balance. For example, 120 coins against a cost
	/// of 200 shows "You only have 120 coins.". Once unlocked, it sets the level-select state and
	/// challenge mode, then loads LevelSelect_Challenge.
	/// </summary>
	public void OpenChallenge()
	{
		if (!Prime31.P31Prefs.hasKey ("IsChallengeUnlocked")) {
			
			if (ScoreManager.GetCoinBalance () >= RALVENIXGameConstants.UnlockChallenges_Coins) {
				ChallengeUnLockedPopUp.SetActive (true);
				ChallengeLockedPopUp.SetActive (false);
			} else {
				ChallengeLockedPopUp.SetActive (true);
				ChallengeUnLockedPopUp.SetActive (false);

				totalCoinsChallenge.text = "You only have " + ScoreManager.GetCoinBalance ().ToString () + " coins.";
			}
		} else {
			GAHelper.LogEvent ("Select Chapter 2", "Tapped");
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
			SceneManager.LoadScene ("LevelSelect_Challenge");
		}
	}

	/// <summary>
	/// Same check as OpenChallenge, but for free drive. Once unlocked it loads no scene itself and
	/// only shows TimePanel, if one is assigned.
	/// </summary>
	public void OpenFreeDrive()
	{
		if (!Prime31.P31Prefs.hasKey ("IsFreeDriveUnlocked")) {
			
			if (ScoreManager.GetCoinBalance () >= RALVENIXGameConstants.UnlockFreeDrive_Coins) {
				FreeDriveUnLockedPopUp.SetActive (true);
				FreeDriveLockedPopUp.SetActive (false);
			} else {
				FreeDriveLockedPopUp.SetActive (true);
				FreeDriveUnLockedPopUp.SetActive (false);

				totalCoins.text = "You only have " + ScoreManager.GetCoinBalance ().ToString () + " coins.";
			}
		} 
		else 
		{
			print ("added loading scene");

			if (TimePanel != null) {
				TimePanel.gameObject.SetActive (true);
			}

			GAHelper.LogEvent ("Select Chapter 3", "Tapped");
		}
	}

	/// <summary>
	/// Adds the Loading scene on top first, so it is visible while the coroutine waits. The
	/// coroutine is started by its name string, so StartSceneCo must keep that name.
	/// </summary>
	public void StartFreeModeScene(string time)
	{
		SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
		StartCoroutine ("StartSceneCo", time);
	}

	IEnumerator StartSceneCo(string time)
	{
		// The 0.1 second wait lets the additive Loading scene appear before the single-mode load
		// below replaces every loaded scene, including this menu and Loading.
		yield return new WaitForSeconds (0.1f);

		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;

		// Only "day" and "dusk" load a base scene. Any other value skips that step, and Level_free
		// is added on top of the scenes already loaded.
		if (time == "day") {
			GAHelper.LogEvent ("Select FD 1", "Tapped");
			SceneManager.LoadScene ("roadsigns");
		} else if (time == "dusk") {
			GAHelper.LogEvent ("Select FD 2", "Tapped");
			SceneManager.LoadScene ("roadsigns_dusk");
		} 

		// Added after the road-sign scene, so both stay loaded together.
		SceneManager.LoadScene ("Level_free", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Loaded additively, so this menu stays underneath the store.
	/// </summary>
	public void OpenStore()
	{
		GAHelper.LogEvent ("Open Store", "Source", "Chapter Select", 1);
		RALVENIXGameConstants.gameState = GameStates.STORE;
		SceneManager.LoadScene ("Store", LoadSceneMode.Additive);

	}

	public void Garage()
	{
		GAHelper.LogEvent ("Open Garage", "Source", "Chapter Select", 1);
		RALVENIXGameConstants.gameState = GameStates.GARAGE;

		SceneManager.LoadScene ("Garage");
	}

	public void OpenProfile()
	{
		GAHelper.LogEvent ("My Profile", "Tapped");
	}

	public void OpenAchievement()
	{
		if (GameServicesHelper.isAuthenticated ()) {
			GameServicesHelper.showAchievements ();
		} else {
			GameServicesHelper.SignIn (true);
		}
	}

	public void OpenSettings()
	{
		SceneManager.LoadScene ("Settings", LoadSceneMode.Additive);
	}

	public void BacktoIntro()
	{
		RALVENIXGameConstants.gameState = GameStates.INTRO;
		SceneManager.LoadScene ("Intro");
	}

	public void Request()
	{
		// Phones and tablets use separate interstitial IDs, chosen by DeviceSize; Show makes the
		// same choice.
		MoPub.requestInterstitialAd (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID , "");
		print ("Request Interstitial");
	}

	public void Show()
	{
		MoPub.showInterstitialAd (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID);

		print ("Show Interstitial");
	}

	public void ChallengeLaterUnlocked()
	{
		ChallengeUnLockedPopUp.SetActive (false);
	}

	/// <summary>
	/// Writes the new balance straight to the coin-balance key: with 500 coins and a cost of 200,
	/// 300 is stored. It is reached from the affordable popup, which OpenChallenge shows only when
	/// the balance covers the cost. The running total of spent credits grows by the cost for
	/// analytics.
	/// </summary>
	public void ChallengeUnlockNowUnlocked()
	{
		Prime31.P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.UnlockChallenges_Coins);

		RALVENIXGameConstants.TotalCreditsUsed += RALVENIXGameConstants.UnlockChallenges_Coins;

		GAHelper.LogEvent("Tolal Credits Used ", "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString(), 1);

		Prime31.P31Prefs.setBool ("IsChallengeUnlocked", true);
		PlayerPrefs.Save (); 
		ChallengeUnLockedPopUp.SetActive (false);
		ChallengeLockedPopUp.SetActive (false);
		ChallengeCongratsPopUp.SetActive (true);
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
	}

	public void ChallengeLaterLocked()
	{
		ChallengeLockedPopUp.SetActive (false);
	}

	public void ChallengeLaterCongrats()
	{
		ChallengeCongratsPopUp.SetActive (false);
	}

	/// <summary>
	/// Hides the congratulations popup and goes straight to challenge level select with challenge
	/// mode set.
	/// </summary>
	public void ChallengeDriveNowCongrats()
	{
		ChallengeCongratsPopUp.SetActive (false);

		print ("added loading scene");
		RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
		GAHelper.LogEvent ("Select Chapter 2", "Tapped");
		SceneManager.LoadScene ("LevelSelect_Challenge");
	}

	public void LaterUnlocked()
	{
		FreeDriveUnLockedPopUp.SetActive (false);
	}

	/// <summary>
	/// Does the same as ChallengeUnlockNowUnlocked, but for free drive. It also hides the
	/// required-coin label at once, because Start does not run again on this instance, and unlocks
	/// the city explorer achievement.
	/// </summary>
	public void UnlockNowUnlocked()
	{
		Prime31.P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.UnlockFreeDrive_Coins);

		RALVENIXGameConstants.TotalCreditsUsed += RALVENIXGameConstants.UnlockFreeDrive_Coins;

		GAHelper.LogEvent("Tolal Credits Used ", "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString(), 1);
		GAHelper.LogEvent ("Unlock Free Drive", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (),1);

		Prime31.P31Prefs.setBool ("IsFreeDriveUnlocked", true);
		PlayerPrefs.Save (); 
		FreeDriveUnLockedPopUp.SetActive (false); 
		FreeDriveLockedPopUp.SetActive (false);
		CongratsPopUp.SetActive (true);
		FreeDriveRequiredCoins.gameObject.SetActive (false);
		GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_City_Explorer);
		coinBalance.text = ScoreManager.GetCoinBalance().ToString();
	}

	public void LaterLocked()
	{
		FreeDriveLockedPopUp.SetActive (false);
	}

	/// <summary>
	/// Closes all six unlock and congratulations popups before opening the store additively, so
	/// none stay open beneath it.
	/// </summary>
	public void StoreLocked()
	{
		FreeDriveUnLockedPopUp.SetActive (false);
		FreeDriveLockedPopUp.SetActive (false);
		CongratsPopUp.SetActive (false);
		ChallengeUnLockedPopUp.SetActive (false);
		ChallengeLockedPopUp.SetActive (false);
		ChallengeCongratsPopUp.SetActive (false);
		OpenStore ();
	}

	public void LaterCongrats()
	{
		CongratsPopUp.SetActive (false);
	}

	/// <summary>
	/// Takes the same route as OpenFreeDrive when free drive is unlocked: it shows TimePanel if one
	/// is assigned.
	/// </summary>
	public void DriveNowCongrats()
	{
		CongratsPopUp.SetActive (false);

		print ("added loading scene");

		if (TimePanel != null) {
			TimePanel.gameObject.SetActive (true);
		}

		GAHelper.LogEvent ("Select Chapter 3", "Tapped");
	}
}
