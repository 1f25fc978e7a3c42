using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// End-of-level screen: shows win or lose from GameData, then sends the player back to the garage
/// by reloading scene 0 and adding the Garage scene.
/// </summary>
public class LevelEnd : MonoBehaviour {
	
	public GameObject winScreen;
	public GameObject loseScreen;
	public GameObject garage;	//variable to garage
	public GameObject rateus;	//rateus text variable
	public GameObject share;	//share text variable
	public GameObject[] hideText;
	public Text starCount;
	// Use this for initialization
	void Start () {
		if(GameData.levelWon)
		{
			winScreen.SetActive (true);
			rateus.SetActive(true);
		}
		else
		{
			
			loseScreen.SetActive (true);
			rateus.SetActive(false);
		}
		// Level data is cleared only after levelWon has been read above; moving this earlier would
		// show the wrong screen.
		GameData.ClearLevelData();
		// Scene indices 41 to 60 inclusive get the challenge-mode layout with the garage button
		// hidden.
		if(UnityEngine.Application.loadedLevel >= 41 && UnityEngine.Application.loadedLevel <= 60)	//this is to set the game ends display for challenge mode
		{
			if(garage != null)	//object reference is not set in task
			garage.SetActive(false);
		}
		// In these three modes every object in hideText is hidden; all entries must be assigned or
		// this loop throws.
		if(GameConstants.constants.currentMode==GameConstants.Modes.City_test || GameConstants.constants.currentMode==GameConstants.Modes.Snow || GameConstants.constants.currentMode==GameConstants.Modes.Rain)
		{
			for(int i = 0; i<hideText.Length; i++)
			{
				hideText[i].SetActive(false);
			}
		}

		share.SetActive (false);//disable the share button in level end screen
		// Share is hidden, so rateus is moved and resized to fill the layout, whether or not it is
		// active.
		rateus.GetComponent<RectTransform>().anchoredPosition = new Vector2(-330.0f, 143.3f);	//set the position of the rateus button in level end
		rateus.GetComponent<RectTransform>().sizeDelta = new Vector2(278.41f, 110.0f);
	}
	void OnEnable()
	{
		// Set on every enable so Escape goes to this screen's handler rather than the pause menu.
		UIManager.IsEscapePause = true;
	}

	void Update(){

		// Checked every frame so share stays hidden even if other code turns it back on after
		// Start.
		if (share.gameObject.activeSelf) {	//disable the share button in level end screen
			share.gameObject.SetActive (false);
		}

		if (Input.GetKeyDown (KeyCode.Escape)  && gameObject.activeInHierarchy)
		{
			GotoChapterSelect ();
		}
	}
	
	public void Home(){
		
		GameConstants.ShowNewChapterBlip = false;
		
		GameConstants.fromScreen = "Home";

		// The chapter redirect is only stored when no new-car unlock popup is present.
		if(FindObjectOfType<NewCarUnlocked>() == null)
			PlayerPrefs.SetInt("DirectToChapter",100);
		
		GameConstants.homeFromLevelEnd = true;//enabling the boolean from the level end screen to home to prevent the chapter select screen from popping up again
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		if (UIManager.ui.bGameWon) {
			parameters.Add("Property","level win screen");
		}
		else{
			parameters.Add("Property","level lose screen");
		}
				
		GameConstants.fromScreen=string.Empty;
		// The order matters: scenes above 40 win over the mode checks, and free mode overrides
		// everything, including currentMode.
		if(UnityEngine.Application.loadedLevel > 40)
			GameConstants.fromScreen = "city";
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking_garage)
		{
			GameConstants.fromScreen = "basement";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking)
		{
			GameConstants.fromScreen = "parking";
		}
		if (GameManager.gameManager.isFreeMode) {
			GameConstants.fromScreen = "free";
			GameConstants.constants.currentMode = GameConstants.Modes.Free;
		}
			
		// LoadLevel(0) replaces all scenes, then Garage is added on top of scene 0.
		Application.LoadLevel(0);	
		Application.LoadLevelAdditive("Garage");	//fadein to garage screen from city scene directly
	}

	public void Next(){
		
	}	
	
	/// <summary>
	/// Same routing as Home, without the home flags or the DirectToChapter preference.
	/// </summary>
	public void GotoChapterSelect() {
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		if (UIManager.ui.bGameWon) {
			parameters.Add("Property","level win screen");
		}
		else{
			parameters.Add("Property","level lose screen");
		}
		
		GameConstants.fromScreen=string.Empty;
		if(UnityEngine.Application.loadedLevel > 40)
			GameConstants.fromScreen = "city";
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking_garage)
		{
			GameConstants.fromScreen = "basement";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking)
		{
			GameConstants.fromScreen = "parking";
		}
		if (GameManager.gameManager.isFreeMode) {
			GameConstants.fromScreen = "free";
			GameConstants.constants.currentMode = GameConstants.Modes.Free;
		}
		Application.LoadLevel(0);	
		Application.LoadLevelAdditive("Garage");
	}
	
	public void UpdateStars(){
	}
}
