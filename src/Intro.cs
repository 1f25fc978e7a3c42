/*
 * Runs the title screen. On start it logs launch and connectivity events. When online, it asks for
 * Play Games sign-in if the player is not signed in and has not been asked before. It removes the
 * banner and exit ads if a purchased combo item is among the Android purchases. The back key steps
 * through the exit popup and the character panel, and the buttons load chapter select, quit, or
 * open a store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;

public class Intro : MonoBehaviour {

	public GameObject exitGamePanel;
	public GameObject CharacterSelectPanel;
	public bool UnlockEveryCar;

	/// <summary>
	/// Awake runs before Start, so the inspector flag is already stored in prefs when Start methods
	/// run.
	/// </summary>
	void Awake() {
		PlayerPrefsX.SetBool ("UnlockEveryCar", UnlockEveryCar);
	}

	void Start () {

		GAHelper.LogEvent ("Start Game", "Tapped");
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GAHelper.LogEvent ("Internet ON", "Tapped");
		} else {
			GAHelper.LogEvent ("Internet OFF", "Tapped");
		}

		if (!PlayGameServices.isSignedIn() && !RALVENIXGameConstants.HasBeenAskedToLogin) {
			// The flag is set even when offline, so a player who starts without a connection is
			// not asked again while the flag stays true.
			RALVENIXGameConstants.HasBeenAskedToLogin = true;

			if (Application.internetReachability != NetworkReachability.NotReachable) {
				PlayGameServices.authenticate ();
			}
		}

		for (int i = 0; i < IAP.androidPurchasedItems.Count; i++) {
			print ("The purchased item are as follows.... " + IAP.androidPurchasedItems [i].productId);
			// Only items in the Purchased state count, so a combo entry in any other state leaves
			// ComboPurchased unchanged and the ads in place.
			if (IAP.androidPurchasedItems [i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased) 
			{
				if (IAP.androidPurchasedItems [i].productId == "com.ralnovan.pf3d.combo") {
					RALVENIXGameConstants.ComboPurchased = true;
					// The device-size check picks phone or tablet IDs, matching the ones Update
					// and ExitGameNo show.
					MoPub.destroyBanner(DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner(DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				}
			}
		}
	}

	void Update() {
		// Escape closes the exit popup first, then the character panel, and opens the exit popup
		// only when neither is open.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (exitGamePanel.activeInHierarchy) {
				RALVENIXGameConstants.isExitGamePopupActive = false;
				exitGamePanel.SetActive(false);
				if (DeviceSize.isPhone ()) {
					MoPub.showBanner (RALVENIXGameConstants.mopubBannerPhoneID, false);
					MoPub.showBanner (RALVENIXGameConstants.mopubExitAdPhoneID, false);
				} else {
					MoPub.showBanner (RALVENIXGameConstants.mopubBannerTabID, false);
					MoPub.showBanner (RALVENIXGameConstants.mopubExitAdTabID, false);
				}
			}
			else if (CharacterSelectPanel.activeInHierarchy) {
				CharacterSelectPanel.gameObject.SetActive (false); 
			} else {
				RALVENIXGameConstants.isExitGamePopupActive = true;
				exitGamePanel.SetActive (true);
			}
		}
	}

	public void TapToContinue() {
		RALVENIXGameConstants.gameState=GameStates.CHAPTER_SELECT;
		SceneManager.LoadScene ("ChapterSelect");
	}

	public void ExitGameNo()
	{
		RALVENIXGameConstants.isExitGamePopupActive = false;
		exitGamePanel.SetActive(false);
		if (DeviceSize.isPhone ()) {
			MoPub.showBanner (RALVENIXGameConstants.mopubBannerPhoneID, false);
			MoPub.showBanner (RALVENIXGameConstants.mopubExitAdPhoneID, false);
		} else {
			MoPub.showBanner (RALVENIXGameConstants.mopubBannerTabID, false);
			MoPub.showBanner (RALVENIXGameConstants.mopubExitAdTabID, false);
		}
	}

	public void ExitGameYes()
	{
		Application.Quit ();
	}

	public void CharacterSelectContinue() {
		// Does the same as TapToContinue, setting gameState before the chapter-select scene loads.
		RALVENIXGameConstants.gameState=GameStates.CHAPTER_SELECT;
		SceneManager.LoadScene ("ChapterSelect");
	}

	public void StaticExitAd() {
		// Without a connection, an alert is shown instead of opening the store page.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralnovan.highschooldt&hl=en");
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
}
