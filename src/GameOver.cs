/*
 * Runs the end-of-level screen. Awake copies the saved per-car popup flags, and Start logs
 * analytics and fills the win or fail panels for city driving or challenge mode. Start then sets
 * the star sprites and may open one additive popup scene, either for a newly reachable chapter or
 * for an affordable car. It also starts a coroutine that counts the shown coin balance up from the
 * pre-level balance, and Update writes that value to the text each frame. The public methods are
 * button handlers that set shared static state, load scenes, start a purchase or open links.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;
using System.Collections.Generic;
using System;
using System.IO;

public class GameOver : MonoBehaviour
{

	public Text coinBalance;
	public RawImage yoyoRawImage;
	public GameObject nextButton;
	public GameObject[] star;
	public Sprite StarON;
	public Sprite StarOff;
	public Text LevelStatusText;
	public Text ChallengeStatusText;
	public GameObject LevelFailTryAgain;
	public GameObject ChallengeFailTryAgain;

	public GameObject LevelBonus;
	public GameObject LevelReward;
	public GameObject ChallengeBonus;
	public GameObject ChallengeReward;
	public Text LevelRewardText;
	public Text LevelBonusText;
	public Text ChallengeRewardeText;
	public Text ChallengeBonusText;
	public Text ComboPrice;
	public GameObject[] objectsToHideForFreeDrive;
	public GameObject freeDriveButtonsPanel;
	public GameObject ChallengeAwesome;
	public GameObject FeedbackPanel;
	public GameObject CarUnlockBlip;
	public Image CarOnGarageBtn;
	public GameObject RateUSButton;
	public GameObject ComboButton;
	public GameObject cityDrivingPanel;
	public GameObject challengePanel;
	/// <summary>
	/// Static callback slot holding a bool and a string; nothing in this class assigns or calls it.
	/// </summary>
	private static System.Action<bool, string> ec = null;
	public string yoyoClickURL;
    /// <summary>
    /// Working copy of the per-car "unlock popup already shown" flags. Index i matches
    /// CarProperties._instance.Cars[i].
    /// </summary>
    public List<bool> _CarPopUpshown = new List<bool>();
    /// <summary>
    /// Holds the first GameOver created; later instances leave it unchanged.
    /// </summary>
    public static GameOver _inst;
    private int tempCoins = GameManager.gameManager.oldCoinsBalance;
    /// <summary>
    /// The animated coin value shown on screen. It starts at the balance saved before the level, so
    /// CountTo can count up from it.
    /// </summary>
    int score = GameManager.gameManager.oldCoinsBalance;
    /// <summary>
    /// Length of the coin count-up, in seconds.
    /// </summary>
    int duration = 3;
    void Awake()
    {
        if(_inst == null)
        {
            _inst = this;
        }

        // Copies one saved flag per car, so the saved flag array must be at least as long as Cars.
        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
        {
            _CarPopUpshown.Add(RALVENIXGameConstants.isCarUnlockPopUpShown[i]);
        }
    }
	void Start ()
	{
		GAHelper.LogEvent("Tolal Credits Earned ", "Coins", RALVENIXGameConstants.TotalCreditsEarned.ToString());
		RALVENIXAdHelper.CheckForInterstitial ();
		LoadYoYo ();
		// Shows the price stored at index 3 of the dynamic price list on the combo button.
		ComboPrice.text = G2WIAPHelper.DynamicPrices [3].ToString ();
		if (ScoreManager.GetCoinBalance () >= 3000)
			GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Mark_Of_Excellence);

		// Free drive hides every listed object and shows its own button panel instead.
		if (RALVENIXGameConstants.isPlayingFreeDrive) {
			for (int i = 0; i < objectsToHideForFreeDrive.Length; i++)
				objectsToHideForFreeDrive [i].SetActive (false);
			freeDriveButtonsPanel.SetActive (true);
		}
		GAHelper.LogEvent ("End Screen", "Tapped");
		GAHelper.LogEvent ("Current Credits", "Total Coins", ScoreManager.GetCoinBalance ().ToString ());
		// Random.Range with ints excludes the maximum, so this loads a texture named "1" to "5".
		CarOnGarageBtn.sprite = GetSpriteFromResources (UnityEngine.Random.Range (1, 6).ToString ());

		// Disables Next when the following level is still locked, except on level 75, which keeps
		// the button enabled either way.
		if (!ScoreManager.isNextLevelUnlocked (GameManager.gameManager.thisLevelNumber) && GameManager.gameManager.thisLevelNumber != 75) {
			nextButton.GetComponent<Button> ().interactable = false;
		}
		// Picks panels, status text and coin rows from win or loss and the game mode. If the mode
		// is neither city driving nor challenge, those panels are left as they are.
		if (RALVENIXGameConstants.Level_win_lose) {
			if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
				cityDrivingPanel.gameObject.SetActive (true);
				challengePanel.gameObject.SetActive (false);
				LevelStatusText.text = "LEVEL CLEARED!";
				LevelFailTryAgain.gameObject.SetActive (false);
				ChallengeAwesome.gameObject.SetActive (false);
				Debug.Log ("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
				Debug.Log ("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
				// On a city-driving win, the bonus row always shows and the reward row shows only
				// when the level was rewarded.
				if (RALVENIXGameConstants.isLevelRewarded) {
					LevelBonus.gameObject.SetActive (true);
					LevelReward.gameObject.SetActive (true);
					ChallengeBonus.gameObject.SetActive (false);
					ChallengeReward.gameObject.SetActive (false);
				} else {
					LevelBonus.gameObject.SetActive (true);
					LevelReward.gameObject.SetActive (false);
					ChallengeBonus.gameObject.SetActive (false);
					ChallengeReward.gameObject.SetActive (false);
				}
				LevelBonusText.text = RALVENIXGameConstants.bonusCoinsEarned.ToString ();
				LevelRewardText.text = RALVENIXGameConstants.rewardedCoinsEarned.ToString ();
				// The star objects are made visible only for a city-driving win; every other case
				// hides them.
				star [0].SetActive (true);
				star [1].SetActive (true);
				star [2].SetActive (true);

			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				cityDrivingPanel.gameObject.SetActive (false);
				challengePanel.gameObject.SetActive (true);
				ChallengeStatusText.text = "CHALLENGE CLEARED!";
				ChallengeFailTryAgain.gameObject.SetActive (false);
				ChallengeAwesome.gameObject.SetActive (true);
				Debug.Log ("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
				Debug.Log ("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
				// On a challenge win, the challenge bonus row always shows and the reward row
				// shows only when the challenge was rewarded.
				if (RALVENIXGameConstants.isChallengeRewarded) {
					LevelBonus.gameObject.SetActive (false);
					LevelReward.gameObject.SetActive (false);
					ChallengeBonus.gameObject.SetActive (true);
					ChallengeReward.gameObject.SetActive (true);
				} else {
					LevelBonus.gameObject.SetActive (false);
					LevelReward.gameObject.SetActive (false);
					ChallengeBonus.gameObject.SetActive (true);
					ChallengeReward.gameObject.SetActive (false);
				}
				ChallengeBonusText.text = RALVENIXGameConstants.bonusCoinsEarned.ToString ();
				ChallengeRewardeText.text = RALVENIXGameConstants.rewardedCoinsEarned.ToString ();
				star [0].SetActive (false);
				star [1].SetActive (false);
				star [2].SetActive (false);
			}
			RateUSButton.SetActive (true);
		} else {
			if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
				cityDrivingPanel.gameObject.SetActive (true);
				challengePanel.gameObject.SetActive (false);
				LevelStatusText.text = "LEVEL FAILED!";
				LevelFailTryAgain.gameObject.SetActive (true);
				ChallengeAwesome.gameObject.SetActive (false);
				LevelBonus.gameObject.SetActive (false);
				LevelReward.gameObject.SetActive (false);
				ChallengeBonus.gameObject.SetActive (false);
				ChallengeReward.gameObject.SetActive (false);
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				cityDrivingPanel.gameObject.SetActive (false);
				challengePanel.gameObject.SetActive (true);
				ChallengeStatusText.text = "CHALLENGE FAILED!";
				ChallengeFailTryAgain.gameObject.SetActive (true);
				ChallengeAwesome.gameObject.SetActive (false);
				LevelBonus.gameObject.SetActive (false);
				LevelReward.gameObject.SetActive (false);
				ChallengeBonus.gameObject.SetActive (false);
				ChallengeReward.gameObject.SetActive (false);
			}
			star [0].SetActive (false);
			star [1].SetActive (false);
			star [2].SetActive (false);
			RateUSButton.SetActive (false);

		}
		// Each later test overwrites the earlier one. For example, a count of 2 first sets
		// ON/Off/Off, then ON/ON/Off, and the third test is skipped. A count of 0 or less leaves
		// the sprites as they are.
		if (RALVENIXGameConstants.currentStarCount >= 1) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [1].GetComponent<Image> ().sprite = StarOff;
			star [2].GetComponent<Image> ().sprite = StarOff;
		}
		if (RALVENIXGameConstants.currentStarCount >= 2) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [1].GetComponent<Image> ().sprite = StarON;
			star [2].GetComponent<Image> ().sprite = StarOff;
		}
		if (RALVENIXGameConstants.currentStarCount >= 3) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [1].GetComponent<Image> ().sprite = StarON;
			star [2].GetComponent<Image> ().sprite = StarON;
		}
		// Once both mode keys exist, only the car popup scan runs. Before that, the chapter popup
		// takes priority the first time it is due.
		if (P31Prefs.hasKey ("IsFreeDriveUnlocked") && P31Prefs.hasKey ("IsChallengeUnlocked")) {
			// Scans cars in order and shows at most one popup per game over: the first car the
			// player can afford whose popup is not yet shown. Cars without the coin-unlock flag
			// are skipped.
			for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
				if (CarProperties._instance.Cars [i]._UnlockByCoin && !CarProperties._instance.Cars [i]._UnlockByIAP) {
					Debug.Log ("coin");
					if (ScoreManager.GetCoinBalance () >= CarProperties._instance.Cars [i].CoinValue && !_CarPopUpshown [i]) {
						Debug.Log ("Please show a popUp : car number : " + i);
						// Marks the flag and saves the whole array before loading the popup, so
						// the same car is not offered again on later screens.
						_CarPopUpshown [i] = true;
						PlayerPrefsX.SetBoolArray ("isCarUnlockPopUpShown", _CarPopUpshown.ToArray ());
						PlayerPrefs.Save ();
						_CarPopUpshown.Clear ();
						// Tells the additive CarUnlocked scene which car index to present.
						RALVENIXGameConstants.CarUnlockPopUpNumber = i;
						SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
						break;
					}
				} else if (CarProperties._instance.Cars [i]._UnlockByCoin && CarProperties._instance.Cars [i]._UnlockByIAP) {
					Debug.Log ("Both");
					if (ScoreManager.GetCoinBalance () >= CarProperties._instance.Cars [i].CoinValue && !_CarPopUpshown [i]) {
						Debug.Log ("Please show a popUp : car number : " + i);
						_CarPopUpshown [i] = true;
						PlayerPrefsX.SetBoolArray ("isCarUnlockPopUpShown", _CarPopUpshown.ToArray ());
						PlayerPrefs.Save ();
						_CarPopUpshown.Clear ();
						RALVENIXGameConstants.CarUnlockPopUpNumber = i;
						SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
						break;
					}
				}
			}
		} else {
			// A stored 0 (also the default when the key is missing) means the chapter popup has
			// not been shown yet.
			if (PlayerPrefs.GetInt ("ChapterUnlockedShown") == 0) {
				// The balance must strictly exceed either threshold. For example, with a threshold
				// of 500, a balance of exactly 500 does not trigger the popup.
				if (ScoreManager.GetCoinBalance () > RALVENIXGameConstants.UnlockChallenges_Coins
				    || ScoreManager.GetCoinBalance () > RALVENIXGameConstants.UnlockFreeDrive_Coins) {
					// Sets the flag before loading, so the chapter popup appears only once. On
					// that pass, no car popup is checked.
					PlayerPrefs.SetInt ("ChapterUnlockedShown", 1);
					SceneManager.LoadScene ("ChapterUnlocked", LoadSceneMode.Additive);
				}
			} else {
				// Runs the same first-affordable-car scan as above once the chapter popup has been
				// shown.
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
					if (CarProperties._instance.Cars [i]._UnlockByCoin && !CarProperties._instance.Cars [i]._UnlockByIAP) {
						Debug.Log ("coin");
						if (ScoreManager.GetCoinBalance () >= CarProperties._instance.Cars [i].CoinValue && !_CarPopUpshown [i]) {
							Debug.Log ("Please show a popUp : car number : " + i);
							_CarPopUpshown [i] = true;
							PlayerPrefsX.SetBoolArray ("isCarUnlockPopUpShown", _CarPopUpshown.ToArray ());
							PlayerPrefs.Save ();
							_CarPopUpshown.Clear ();
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							break;
						}
					} else if (CarProperties._instance.Cars [i]._UnlockByCoin && CarProperties._instance.Cars [i]._UnlockByIAP) {
						Debug.Log ("Both");
						if (ScoreManager.GetCoinBalance () >= CarProperties._instance.Cars [i].CoinValue && !_CarPopUpshown [i]) {
							Debug.Log ("Please show a popUp : car number : " + i);
							_CarPopUpshown [i] = true;
							PlayerPrefsX.SetBoolArray ("isCarUnlockPopUpShown", _CarPopUpshown.ToArray ());
							PlayerPrefs.Save ();
							_CarPopUpshown.Clear ();
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							break;
						}
					}
				}
			}
		}
		if (RALVENIXGameConstants.ComboPurchased) {
			ComboButton.SetActive (false);
		} else {
			ComboButton.SetActive (true);
		}
		// Overrides the status text set above with the pedestrian message.
		if (RALVENIXGameConstants.gameOverByPedestrian) {
			LevelStatusText.text = "OUCH!\n YOU HIT A PEDESTRIAN.";
		}
        // Counts from the pre-level balance to the current balance over the duration.
        StartCoroutine("CountTo", ScoreManager.GetCoinBalance());
    }
    IEnumerator CountTo(int target)
    {
        // Captures the starting value so each frame interpolates from a fixed origin rather than
        // from the value already moved.
        var start = score;
        for (var timer = 0f; timer < duration; timer += Time.deltaTime)
        {
            // For example, starting at 100 with a target of 400 and 3 seconds, at 1.5 s progress
            // is 0.5 and score becomes 250. The int cast truncates fractions.
            var progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            yield return null;
        }
        // Sets the exact target after the loop, since the last frame's progress is below 1.
        score = target;
    }
    void Update ()
	{
        // Shows whatever value the CountTo coroutine last wrote.
        coinBalance.text = score.ToString ();

		// Mirrors the shared CarUnlockBlip flag every frame, so the indicator follows changes made
		// by other scenes.
		if (RALVENIXGameConstants.CarUnlockBlip) {
			CarUnlockBlip.SetActive (true);
		} else {
			CarUnlockBlip.SetActive (false);
		}

	}

	public void OpenStore ()
	{
		GAHelper.LogEvent ("Open Store", "Source", "Game Over");
		RALVENIXGameConstants.gameState = GameStates.STORE;
		// Additive load keeps this screen loaded underneath the store.
		SceneManager.LoadScene ("Store", LoadSceneMode.Additive);
	}

	public void OpenLevelSelect ()
	{
		RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
		// If the mode is neither city driving nor challenge, only the state changes and no scene
		// loads.
		if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
			SceneManager.LoadScene ("LevelSelect");
		else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
			SceneManager.LoadScene ("LevelSelect_Challenge");
	}

	public void OpenChapterSelect ()
	{
		RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
		// Clears the mode so chapter select starts with none chosen.
		RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
		SceneManager.LoadScene ("ChapterSelect");
	}

	public void Replay ()
	{
		if (RALVENIXGameConstants.isPlayingFreeDrive) {
			// Integer Range excludes 2, so index is 0 or 1 and picks one of two road scenes at
			// random.
			var index = UnityEngine.Random.Range (0, 2);
			if (index == 0) {		
				SceneManager.LoadScene ("roadsigns");
			} else {
				SceneManager.LoadScene ("roadsigns_dusk");
			}
			// The single-mode load above replaces the current scenes, and Level_free is then
			// layered on top of the chosen road scene.
			SceneManager.LoadScene ("Level_free", LoadSceneMode.Additive);
		} else {
			LevelDataManager.instance.RestartLevel (GameManager.gameManager.thisLevelNumber);
		}
	}

	public void OpenNextLevel ()
	{
		// Next level 76 in city driving or 26 in challenge returns to chapter select instead of
		// loading a level.
		if (GameManager.gameManager.nextLevelNumber == 76 && RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
			SceneManager.LoadScene ("ChapterSelect");
		else if (GameManager.gameManager.nextLevelNumber == 26 && RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
			SceneManager.LoadScene ("ChapterSelect");
		else
			LevelDataManager.instance.LoadNextLevel (GameManager.gameManager.nextLevelNumber);
	}

	public void OpenSettings ()
	{
		SceneManager.LoadScene ("Settings", LoadSceneMode.Additive);
	}

	public void LoadYoYo ()
	{
		// Does nothing until the images are marked loaded, leaving the image and click link unset.
		if (RALVENIXYoYocaching.yoyoLoaded) {
			var index = PlayerPrefs.GetInt ("currentyoyocount");
			// Wraps back to the first image when the stored index runs past the saved count. For
			// example, with a count of 3, a stored index of 3 becomes 0.
			if (index > PlayerPrefs.GetInt ("yoyoCount") - 1)
				index = 0;
			// Reads the image file matching the index from persistent storage. The small texture
			// is a placeholder that LoadImage replaces with the decoded image.
			var imageData = File.ReadAllBytes (Application.persistentDataPath + "/yoyoImg_" + index + ".yoyo");
			var imageTexture = new Texture2D (1, 1);
			imageTexture.LoadImage (imageData);
			yoyoRawImage.texture = imageTexture;
			yoyoClickURL = PlayerPrefs.GetString ("yoyo_click_url" + index);
			// Stores the next index, so each visit to this screen shows the following image in
			// rotation.
			index = index + 1;
			PlayerPrefs.SetInt ("currentyoyocount", index);
		}
	}

	public void RateUs ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			Application.OpenURL (RALVENIXGameConstants.RateUsLink);
		else
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
	}

	public void IAP_Combo ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// The purchase result arrives later through this callback. Nothing is granted before
			// the callback runs.
			IAP.purchaseNonconsumableProduct (RALVENIXGameConstants.IAP_Combo_MegaPack, (didSucceed, error) => {
				Debug.Log ("Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack);
				// On a failed purchase, the callback logs the error and returns before removing
				// ads or unlocking cars.
				if (!didSucceed) {
					if ((error != string.Empty || string.IsNullOrEmpty (error)) == true) {
						Debug.Log ("Purchase Error: " + error);
						return;
					}
				}
				// Removes both banner ad views, choosing phone or tablet IDs from the device size.
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				RALVENIXGameConstants.ComboPurchased = true;
				// Unlocks every car and clears both unlock-method flags, then saves an unlock flag
				// under each car's name so it persists.
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
					PlayerPrefs.Save ();
				}
			});
		} else
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
	}

	Sprite GetSpriteFromResources (string name)
	{
		var tex = Resources.Load (name) as Texture2D;
		// Builds a sprite covering the whole texture, with a centred pivot and 100 pixels per
		// world unit. If Resources.Load finds no texture with this name, tex is null.
		var sprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f), 100);
		return sprite;
	}

	public void FeedbackButton ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			FeedbackPanel.SetActive (true);
		else
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
	}

	public void Garage ()
	{
		GAHelper.LogEvent ("Open Garage", "Source", "Game Over");
		// Tells the garage it was opened from the level end screen.
		RALVENIXGameConstants.GarageFromLevelEnd = true;
		SceneManager.LoadScene ("Garage");
	}

	public void Yoyo ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// Logs the saved image address before opening the click link that LoadYoYo stored.
			// That link stays empty if no image was loaded.
			GAHelper.LogEvent ("Promo Clicked", "Image URL", PlayerPrefs.GetString ("yoyoimageurl"));
			Application.OpenURL (yoyoClickURL);
		} else
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
	}

}
