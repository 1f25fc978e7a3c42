/*
 * Runs the settings overlay. It hides the screen that opened it and shows one of the controls,
 * tutorial or instructor panels. It writes each player choice (drive mode, volume, tilt
 * sensitivity, manual transmission, revive) to PlayerPrefs or to shared static state. Start uses
 * GameManager.gameManager to tell where it was opened: if the manager exists the overlay sits over
 * a game scene, and otherwise GameConstants.fromScreen names the menu object to hide. GoBack
 * reverses that hiding, loads the pause scene when needed and destroys the overlay, while Update
 * repaints the tab visuals every frame from whichever panel is active. The link, sign-in, restore
 * and share handlers check network reachability first and show an alert instead when offline.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Prime31;
using System.Text;

public class Settings : MonoBehaviour
{
	/// <summary>
	/// Start sets this to "control". ShowControlsPanel moves "control" to "help", and ShowTutorials
	/// moves "help" back, so the value alternates as the two tabs are chosen.
	/// </summary>
	string currentPanel=string.Empty;
	/// <summary>
	/// Awake assigns this, so it points to the most recently created settings overlay.
	/// </summary>
	public static Settings settings;
	public GameObject controlsPanel, tutorialsPanel, audioPanel;
	public Slider volumeController;
	public Button LHC, RHC; 
	/// <summary>
	/// Set by Start only when the overlay is opened from the level select or mode screen. GoBack
	/// reactivates the same object.
	/// </summary>
	private LevelSelect tempLevels;
	private ModeselectionScript tempmode;


	//audio buttons
	public Button audioButton;
	public Sprite audioMuteButton, audioOnButton;

	public Slider tiltSensitivitySlider;

	public Button switchButton;
	public Text reviveCountText;
	public GameObject restoreButton;

	void Awake()
	{
		settings = this;
	}

	void Start() 
	{
		currentPanel="control";
		restoreButton.SetActive(false);

		// The switch colour mirrors the shared revive flag: green when on, red when off.
		// SwitchRevive keeps it in step afterwards.
		if (GameConstants.isReviveOn) {
			switchButton.image.color=Color.green;
		} else {
			switchButton.image.color=Color.red;
		}

		// When a pause overlay exists, Start calls Resume on it, disables the game manager's audio
		// source and sets Pause.inPause. That flag makes ShowControlsPanel set Time.timeScale back
		// to 0 once the delayed call runs.
		if (Pause.pause != null) {
			Pause.pause.Resume ();
			GameManager.gameManager.GetComponent<AudioSource> ().enabled = false;
			Pause.inPause = true;
		}

		// Invoke counts scaled time, so this 0.7 s delay only elapses while Time.timeScale is
		// above zero. ShowControlsPanel, ShowTutorials and the instructor select cancel any pending
		// call, so an earlier tap makes this one a no-op.
		Invoke ("ShowControlsPanel", 0.7f);
		// With a game manager, the level end panel is hidden only in the OTHER state, and the
		// on-screen UI is always hidden. Without one, the menu named by fromScreen is found and
		// deactivated; any other fromScreen value hides nothing.
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.currentGameState == GameManager.AllGameStates.OTHER) {
				print ("from here");
				UIManager.ui.levelEndPanel.SetActive (false);
			}

			UIManager.ui.HideOnScreenUI ();
		} else {
			switch (GameConstants.fromScreen) {
			case "levels":
				tempLevels = FindObjectOfType<LevelSelect> ();
				tempLevels.gameObject.SetActive (false);
				break;
			case "modes":
				tempmode = FindObjectOfType<ModeselectionScript> ();
				tempmode.gameObject.SetActive (false);
				break;
			}
		}

		//set drive options

		if (PlayerPrefs.GetInt ("drive", 1) == 1) {
			// Stored drive codes match the Select handlers: 1 left-hand, 2 right-hand, 3
			// accelerometer, 4 buttons, defaulting to 1. Only the button for the current hand
			// choice is disabled; codes 3 and 4 leave both enabled.
			LHC.interactable = false;
			RHC.interactable = true;
		} else if (PlayerPrefs.GetInt ("drive", 1) == 2) {
			RHC.interactable = false;
			LHC.interactable = true;
		} else if (PlayerPrefs.GetInt ("drive", 1) == 3) {
			RHC.interactable = true;
			LHC.interactable = true;
		} else if (PlayerPrefs.GetInt ("drive", 1) == 4) {
			RHC.interactable = true;
			LHC.interactable = true;
		}

		//check if audio mute or not
		if (AudioListener.volume == 0) {
			audioButton.image.sprite = audioMuteButton;
		} else {
			audioButton.image.sprite = audioOnButton;
		}

		//checks for tilt sensitivity
		tiltSensitivitySlider.GetComponent<Slider> ().value = GameConstants.tiltSensitivity;



		//share panel off
		isShowingSharePanel = false;

		//Control Setting
		if(RALVENIXGameConstants.IsManualTransmission == false)
		{
			// Exactly one of the two transmission indicators is shown, matching the shared flag.
			// MaultransmissionBtn swaps both together.
			Manual_on.SetActive(false); Manual_off.SetActive(true);
		}
		else
		{
			Manual_on.SetActive(true); Manual_off.SetActive(false);
		}


		GAHelper.LogEvent("Open Settings", "Tapped");

		// The banner is shown while settings are open with false as the last argument. OnDisable
		// passes true instead, but only for the GameOver and Store scenes.
		MoPub.showBanner (DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
		// GoBack clears this flag again before destroying the overlay.
		RALVENIXGameConstants.SettingsOpen = true;
	}

	void OnDisable(){
		// Runs when the overlay is disabled or destroyed, including the Destroy in GoBack.
		if (SceneManager.GetActiveScene ().name == "GameOver" || SceneManager.GetActiveScene ().name == "Store") {
			MoPub.showBanner (DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
		}
	}

	public GameObject Manual_on, Manual_off;
	public void MaultransmissionBtn()
	{
		GAHelper.LogEvent("Controls Selected - Touch - MD (Settings menu)", "Tapped");
		// Flips the shared manual transmission flag and swaps the indicators. The drive UI is
		// refreshed only when a game manager exists.
		if(RALVENIXGameConstants.IsManualTransmission == false)
		{RALVENIXGameConstants.IsManualTransmission = true;Manual_on.SetActive(true); Manual_off.SetActive(false);}
		else
		{RALVENIXGameConstants.IsManualTransmission = false; Manual_on.SetActive(false); Manual_off.SetActive(true);
			}

		if(GameManager.gameManager != null)
			UIManager.ui.UpdateDrive();
	}

	public UnityEngine.UI.Button ControlPanelButton,TutorialPanelButton;
	public Sprite Control_yellow,Control_white,Tutorial_yellow,Tutorial_white;
	public Text SelectInstructor_p1,SelectInstructor_p2;
	void Update()
	{
		// On Android the back key arrives as Escape, so it closes the overlay the same way the
		// back button does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GoBack();
		}

		// The active panel picks the tab visuals each frame. The selected tab gets its white
		// sprite and the others yellow. The instructor labels turn white only while the instructor
		// panel is active and use yellow RGB (0.96, 0.85, 0) otherwise. If no panel is active,
		// nothing is repainted.
		if (controlsPanel.activeInHierarchy)
		{
			ControlPanelButton.image.sprite = Control_white;
			TutorialPanelButton.image.sprite = Tutorial_yellow;
			SelectInstructor_p1.GetComponent<Text>().color = new Color(0.96f, 0.85f, 0.00f, 1.00f);
			SelectInstructor_p2.GetComponent<Text>().color = new Color(0.96f, 0.85f, 0.00f, 1.00f);
		}
		
		else if (tutorialsPanel.activeInHierarchy)
		{
			ControlPanelButton.image.sprite = Control_yellow;
			TutorialPanelButton.image.sprite = Tutorial_white;
			SelectInstructor_p1.GetComponent<Text>().color = new Color(0.96f, 0.85f, 0.00f, 1.00f);
			SelectInstructor_p2.GetComponent<Text>().color = new Color(0.96f, 0.85f, 0.00f, 1.00f);
		}	
		else if (selectInstructorPanel.activeInHierarchy)
		{
			SelectInstructor_p1.GetComponent<Text>().color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
			SelectInstructor_p2.GetComponent<Text>().color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
			ControlPanelButton.image.sprite = Control_yellow;
			TutorialPanelButton.image.sprite = Tutorial_yellow;
		}	
	}
	//close the settings
	public void GoBack()
	{
		if (GameManager.gameManager != null)
		{
			// Mirrors Start: restores the level end panel in the OTHER state, or reactivates the
			// menu object that Start hid.
			if (GameManager.gameManager.currentGameState == GameManager.AllGameStates.OTHER) {
				print ("from here");
				UIManager.ui.levelEndPanel.SetActive (true);
			}
		} else {
			switch(GameConstants.fromScreen)
			{
			case "levels":
				tempLevels.gameObject.SetActive(true);
				break;
			case "modes":
				tempmode.gameObject.SetActive(true);
				break;
			}
		}

		// Outside the OTHER state, the pause scene is loaded additively on top of the current game
		// scene.
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.currentGameState != GameManager.AllGameStates.OTHER) {
				Application.LoadLevelAdditive ("Pause");
			}
		}

		RALVENIXGameConstants.SettingsOpen = false;
		Destroy(gameObject);
	}


	//shows the controls
	public void ShowControlsPanel()
	{

		// Hides the instructor panel first, so the controls panel is the only one of the three
		// left visible.
		ShowInstructorSelect(false);
		Dictionary<string, string> categoryDictionary = new Dictionary<string, string>();
		if (GameManager.gameManager != null)
        {
			// Opened from pause, time is frozen again here, after the delayed call has already run
			// under a nonzero time scale.
			if (Pause.inPause) {
				categoryDictionary.Add ("Property", "pause screen");
				Debug.Log("pause mein aaya");
				Time.timeScale=0;
			} 
			else if(UIManager.ui.bGameWon)
			{
				categoryDictionary.Add ("Property", "level win");
			}
			else {
				categoryDictionary.Add ("Property", "level Lose");
			}
		}
		else
		{
			categoryDictionary.Add ("Property", "level select");
		}

		if (currentPanel == "control") {
			currentPanel="help";
			Debug.Log("open control");
		}
		controlsPanel.SetActive(true);
		tutorialsPanel.SetActive(false);
		audioPanel.SetActive(false);
		showads();

		CancelInvoke("ShowControlsPanel");
	}

	void showads()
	{
	}
	void Hideads()
	{
	}
	//shows the tuorials
	public void ShowTutorials()
	{
		CancelInvoke("ShowControlsPanel");
		isShowingSharePanel = false;
		ShowInstructorSelect (false);
		if (GameManager.gameManager != null) {
			// A time scale at or below 0.1 is treated as the pause screen; otherwise bGameWon
			// chooses win or lose. Every branch, including the menu case, moves currentPanel from
			// "help" back to "control".
			if (Time.timeScale <= 0.1f) {
				Dictionary<string, string> categoryDictionary = new Dictionary<string, string> ();
				categoryDictionary.Add ("Property", "Pause screen");

				if ( currentPanel == "help" )
				{
					currentPanel = "control";
					Debug.Log("static tutorial");
				}

				print ("from pause screen static tutorial");
			} else if(UIManager.ui.bGameWon) {
				Dictionary<string, string> categoryDictionary = new Dictionary<string, string> ();
				categoryDictionary.Add ("Property", "Win Screen");
				if ( currentPanel == "help" )
				{
					currentPanel = "control";
					Debug.Log("static tutorial");
				}
			} else {
				Dictionary<string, string> categoryDictionary = new Dictionary<string, string> ();
				categoryDictionary.Add ("Property", "Lose Screen");
				if ( currentPanel == "help" )
				{
					currentPanel = "control";
					Debug.Log("static tutorial");
				}
			}
		} else {
			Dictionary<string, string> categoryDictionary = new Dictionary<string, string> ();
			categoryDictionary.Add ("Property", "Settings");
			if ( currentPanel == "help" )
			{
				currentPanel = "control";
				Debug.Log("static tutorial");
			}
		}

		Hideads();
		controlsPanel.SetActive(false);
		tutorialsPanel.SetActive(true);
		audioPanel.SetActive(false);

		GAHelper.LogEvent("Select Tutorial", "Tapped");
	}

	//mute button sprite changes
	public void ShowAudioPanel()
	{
		// This toggles between full volume and mute and persists the choice as the volume, 1 or 0.
		if (AudioListener.volume == 0)
		{
			//unmute
			AudioListener.volume = 1;
			audioButton.image.sprite = audioOnButton;
			GAHelper.LogEvent("Sound ON", "Tapped");
			PlayerPrefs.SetFloat ("Volume", 1);
			PlayerPrefs.Save ();
		}
		else
		{
			//mute
			AudioListener.volume = 0;
			audioButton.image.sprite = audioMuteButton;
			GAHelper.LogEvent("Sound OFF", "Tapped");
			PlayerPrefs.SetFloat ("Volume", 0);
			PlayerPrefs.Save ();
		}
	}

	//shows the share dialog
	public void ShowSharePanel()
	{
		// Hides the three main panels and leaves the instructor panel as it was.
		controlsPanel.SetActive(false);
		tutorialsPanel.SetActive(false);
		audioPanel.SetActive(false);
	}

	//change the volume
	public void ChangeAudioVolume()
	{
		// The slider value goes straight into the listener volume and the same Volume key the mute
		// toggle writes. A slider move after muting therefore overrides the mute, although the
		// mute sprite is not updated.
		AudioListener.volume = volumeController.GetComponent<Slider>().value;
		PlayerPrefs.SetFloat("Volume", volumeController.GetComponent<Slider>().value);
		print ("volume");
		PlayerPrefs.Save();
	}

	public GameObject selectInstructorPanel;
	public void ShowInstructorSelect(bool show)
	{
		// Showing the instructor panel cancels the pending controls call and hides the controls
		// and tutorial panels, leaving the audio panel alone. Hiding it touches only the
		// instructor panel.
		if (show) {
			CancelInvoke("ShowControlsPanel");
			tutorialsPanel.SetActive(false);
			controlsPanel.SetActive(false);
			selectInstructorPanel.SetActive(true);
		} else {
			selectInstructorPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Each drive handler saves its code under the drive key and updates the two hand buttons.
	/// Inside a game, it also sets currentDrive and calls UpdateDrive so the change takes effect
	/// right away.
	/// </summary>
	public void SelectLHC() {
		LHC.interactable=false;
		RHC.interactable=true;
		PlayerPrefs.SetInt("drive",1);
		PlayerPrefs.Save();
		GAHelper.LogEvent("Controls Selected - Touch - LHD (Settings menu)", "Tapped");
		if(GameManager.gameManager!=null)
		{
			GameManager.gameManager.currentDrive=GameManager.allDrives.LEFT_HAND;
			UIManager.ui.UpdateDrive();
		}

	}

	public void SelectAccelerometer()
	{
		LHC.interactable = true;
		RHC.interactable = true;
		PlayerPrefs.SetInt("drive",3);
		PlayerPrefs.Save();
		if(GameManager.gameManager!=null)
		{
			GameManager.gameManager.currentDrive=GameManager.allDrives.ACCELEROMETER;
			UIManager.ui.UpdateDrive();
		}
	}

	public void SelectRHC() {
		RHC.interactable=false;
		LHC.interactable=true;
		PlayerPrefs.SetInt("drive",2);
		PlayerPrefs.Save();
		GAHelper.LogEvent("Controls Selected - Touch - RHD (Settings menu)", "Tapped");
		if(GameManager.gameManager!=null)
		{
			GameManager.gameManager.currentDrive=GameManager.allDrives.RIGHT_HAND;
			UIManager.ui.UpdateDrive();
		}
	}

	public  void MoreGames() {
		// When offline, only the alert is shown and the method returns before opening anything.
		if (Application.internetReachability== NetworkReachability.NotReachable) {
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}
		// Marks that the app is leaving for an external page. OnEnable and OnApplicationFocus
		// reset this flag.
		if ( !externalLinkclicked )
		{
			externalLinkclicked = true ;
		}
		Application.OpenURL("http://www.ralnovan.example/?utm_source=game&utm_medium=high_school_driving_test_android&utm_campaign=android_more_games");


	}

	public void OnGameCenter()
	{


		if (Application.internetReachability!= NetworkReachability.NotReachable)
		{
			// If not signed in, a tap only starts sign-in; achievements open on a later tap once
			// signed in.
			if (!PlayGameServices.isSignedIn ()){
				PlayGameServices.authenticate ();
			}
			else
				PlayGameServices.showAchievements ();
		}
		else
		{
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}


	/// <summary>
	/// Set when an external link opens or focus is lost, and cleared on enable or when focus
	/// returns.
	/// </summary>
	bool externalLinkclicked = false ;

	void OnEnable()
	{
		externalLinkclicked = false ;
	}
	void OnApplicationFocus(bool focus)
	{
		if ( !focus )
		{
			externalLinkclicked = true;
		}
		else {
			externalLinkclicked = false;
		}
	}

	//Tilt Sensitivity
	public void ChangeSensitivity()
	{
		// The raw slider value is stored under "sensitivity". Start copies
		// GameConstants.tiltSensitivity back into the slider when the overlay opens.
		GameConstants.tiltSensitivity = tiltSensitivitySlider.GetComponent<Slider>().value;
		PlayerPrefs.SetFloat("sensitivity",GameConstants.tiltSensitivity);
		PlayerPrefs.Save();
	}

	//Buttons
	public void SelectButtons()
	{
		LHC.interactable = true;
		RHC.interactable = true;
		PlayerPrefs.SetInt("drive",4);
		PlayerPrefs.Save();
		if(GameManager.gameManager!=null)
		{
			GameManager.gameManager.currentDrive=GameManager.allDrives.BUTTONS;
			UIManager.ui.UpdateDrive();
		}
	}

	//Revive
	public void SwitchRevive()
	{
		// Only the shared flag and the button colour change; nothing is written to PlayerPrefs
		// here.
		GameConstants.isReviveOn = !GameConstants.isReviveOn;
		if (GameConstants.isReviveOn) {
			switchButton.image.color=Color.green;
		} else {
			switchButton.image.color=Color.red;
		}

		print (" is revive on " + GameConstants.isReviveOn);

	}

	public GameObject icloudText;
	public void InAppPurchases()
	{

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// The callback is handed a restored product id. Three ids each unlock one car at the
			// fixed indices 13, 12 or 14 of CarProperties._instance.Cars, saving "CarIsUnlock_"
			// plus the car name. The combo id unlocks every car, sets ComboPurchased and destroys
			// both the banner and the exit ad.
			IAP.restoreCompletedTransactions((productId)=>
            {
				if(productId == "com.ralnovan.pf3d.lamborghini_gallardo")
				{
					// The saved flag persists the unlock, while the in-memory car entry is marked
					// unlocked with both unlock-by flags cleared so the running session matches.
					Prime31.P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [13]._CarName, true);
					PlayerPrefs.Save ();
					CarProperties._instance.Cars [13]._IsCarUnlocked = true;
					CarProperties._instance.Cars [13]._UnlockByCoin = false;
					CarProperties._instance.Cars [13]._UnlockByIAP = false;
				}
				if(productId == "com.ralnovan.pf3d.dodge_charger_police")
				{
					Prime31.P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [12]._CarName, true);
					PlayerPrefs.Save ();
					CarProperties._instance.Cars [12]._IsCarUnlocked = true;
					CarProperties._instance.Cars [12]._UnlockByCoin = false;
					CarProperties._instance.Cars [12]._UnlockByIAP = false;
				}
				if(productId == "com.ralnovan.pf3d.mercedes_amg_sls")
				{
					Prime31.P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [14]._CarName, true);
					PlayerPrefs.Save ();
					CarProperties._instance.Cars [14]._IsCarUnlocked = true;
					CarProperties._instance.Cars [14]._UnlockByCoin = false;
					CarProperties._instance.Cars [14]._UnlockByIAP = false;
				}
				if(productId == "com.ralnovan.pf3d.combo")
				{
					for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
						Prime31.P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
						PlayerPrefs.Save ();
						CarProperties._instance.Cars [i]._IsCarUnlocked = true;
						CarProperties._instance.Cars [i]._UnlockByCoin = false;
						CarProperties._instance.Cars [i]._UnlockByIAP = false;
					}
					RALVENIXGameConstants.ComboPurchased = true;
					MoPub.destroyBanner (DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner (DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				}
			});
		}
		else
		{
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	private void OnRestorePurchasesFailed( string errMessage )
	{
	}


	private void OnRestorePurchasesComplete()
	{
		Debug.Log( "Store Kit : Restoring complete1" );

	}

	public void OnFacebook()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}
		if ( !externalLinkclicked )
		{
			externalLinkclicked = true ;
		}
		Application.OpenURL("http://s01.appsharer.example/appsharer/index.php?appID=com.ralnovan.highschooldt&feed=FB&source=android");
	}

	public void OnTwitter()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}
		if ( !externalLinkclicked )
		{
			externalLinkclicked = true ;
		}
		Application.OpenURL("http://s01.appsharer.example/appsharer/index.php?appID=com.ralnovan.highschooldt&feed=Tweet&source=android");
	}

	public void ShowEmailComposer()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}
		if ( !externalLinkclicked )
		{
			externalLinkclicked = true ;
		}
		// The body is plain text with a blank line between paragraphs, passed with an empty
		// recipient.
		StringBuilder sb=new StringBuilder();
		sb.Append("Hey!\n\n");
		sb.Append("You are now talking to an official license holder! No, really. I’ve learnt all the techniques and I’m a pro with the city roads.\n\n");
		sb.Append("So whether it’s driving around with my BFF or dashing for concerts last minute, I can do it all!\n\n");
		sb.Append("I’m so loving this freedom!\n\n");
		sb.Append("Why don’t you hit the city roads and experience the fun yourself! Get Car Driving and Parking School @RalnoVan from the play store NOW!\n\n");
		sb.Append("http://bit.ly/highsdt_andr");
		sb.Append("\n\n");
		EtceteraAndroid.showEmailComposer(string.Empty,"Prove that you’re ready for the road!", sb.ToString(), false);
	}

	/// <summary>
	/// Start and ShowTutorials both reset this to false.
	/// </summary>
	private bool isShowingSharePanel;
	public void WhatsappShare()
	{

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			string[] buttons = { "OK"};
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}
		GAHelper.LogEvent("Share", "Tapped");
		if ( !externalLinkclicked )
		{
			externalLinkclicked = true ;
		}
		// Uses the messaging app's URL scheme with the share text prefilled in the text parameter.
		Application.OpenURL("whatsapp://send?text=It only gets as close as real! A game with real-life driving and parking experience – Parking Frenzy 3D! Download from the play store here bit.ly/pf3d_andr\n");

	}
}
