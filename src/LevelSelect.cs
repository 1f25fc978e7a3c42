/*
 * Drives the level-select screen. On start it shows the coin balance and a random car picture,
 * clears a leftover Pause scene, counts the unlocked levels stored in PlayerPrefs and scrolls the
 * level strip toward the newest one for the current mode. Each frame it refreshes the coin text
 * and the car-unlock marker from shared static state. Button handlers set the global game state
 * before loading the next scene. Starting a level overlays a Loading scene, then a coroutine swaps
 * in the road-signs scene and adds the chosen level on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{

	public Text coinBalance;
	public GameObject CarUnlockBlip;
	public Image CarOnGarageBtn;

	private int cityDrivingUnlockLevelCount;
	private int challengeUnlockLevelCount;

	private void Awake ()
	{
	}

	private void Start ()
	{
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
		// Random.Range with int bounds excludes the upper bound, so a texture named 1 to 6 is
		// loaded from Resources.
		CarOnGarageBtn.sprite = GetSpriteFromResources (UnityEngine.Random.Range (1, 7).ToString ());
		// An additive Pause scene can still be loaded here, so it is unloaded and time is put back
		// to normal speed.
		if (GetLoadedSceneByName ("Pause")) {
			SceneManager.UnloadScene ("Pause");
			Time.timeScale = 1;
		}
		Time.timeScale = 1;
		// A level counts as unlocked when its key (the unlock prefix plus Level_1_ and a number
		// from 1 to 75) holds 1. Missing keys read as 0.
		for (int i = 1; i < 76; i++) {
			if (PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_1_" + i, 0) == 1) {
				cityDrivingUnlockLevelCount++;
				Debug.Log ("cityDrivingLevelCount " + cityDrivingUnlockLevelCount);
			}
		}
		// Challenge keys use Level_2_ with numbers from 1 to 25.
		for (int j = 1; j < 26; j++) {
			if (PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_2_" + j, 0) == 1) {
				challengeUnlockLevelCount++;
				Debug.Log ("challengeLevelCount " + challengeUnlockLevelCount);
			}
		}

		if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
			// From 9 to 67 unlocked levels the strip shifts 85 units left for each level past
			// four, so 20 gives 2943 - 16 * 85 = 1583. Fewer than 9 keeps it at 2943, and 68 or
			// more jumps to -2943.
			if (cityDrivingUnlockLevelCount >= 9 && cityDrivingUnlockLevelCount < 68) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (2943 - ((cityDrivingUnlockLevelCount - 4) * 85), 37, 0);
			} else if (cityDrivingUnlockLevelCount < 9) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (2943, 37, 0);
			} else if (cityDrivingUnlockLevelCount >= 68) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (-2943, 37, 0);
			}
		} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
			// Challenge mode uses the same scheme from 758, so 10 unlocked gives 758 - 6 * 85 =
			// 248, and 19 or more goes to -758.
			if (challengeUnlockLevelCount >= 9 && challengeUnlockLevelCount < 19) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (758 - ((challengeUnlockLevelCount - 4) * 85), 37, 0);
			} else if (challengeUnlockLevelCount < 9) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (758, 37, 0);
			} else if (challengeUnlockLevelCount >= 19) {
				GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (-758, 37, 0);
			}
		}
	}

	/// <summary>
	/// Checks every loaded scene by name, additive ones included.
	/// </summary>
	public bool GetLoadedSceneByName (string name)
	{
		for (int i = 0; i < SceneManager.sceneCount; i++) {
			var scene = SceneManager.GetSceneAt (i);
			if (scene.name == name) {
				return true;
			}
		}
		return false;
	}

	private Sprite GetSpriteFromResources (string name)
	{
		// Needs a Texture2D under Resources. The sprite spans the whole texture with a centred
		// pivot at 100 pixels per unit.
		Texture2D tex = Resources.Load (name) as Texture2D;
		return Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f), 100);
	}

	private void Update ()
	{
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
		if (RALVENIXGameConstants.CarUnlockBlip) {
			CarUnlockBlip.SetActive (true);
		} else {
			CarUnlockBlip.SetActive (false);
		}
	}

	public void StartLevel (string levelNo)
	{
		// Loading is added first so it shows during the coroutine's 0.1 second wait.
		Application.LoadLevelAdditive ("Loading");
		print ("added loading scene");
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		// The string overload calls the coroutine by name, so renaming StartSceneCo breaks it.
		StartCoroutine ("StartSceneCo", levelNo);
	}

	IEnumerator StartSceneCo (string levelno)
	{
		int tempRandomLevel = UnityEngine.Random.Range (0, 1);
		yield return new WaitForSeconds (0.1f);
		// A single-mode load replaces all open scenes, Loading and this screen included, before
		// the level scene is added on top.
		if (tempRandomLevel == 0)
			SceneManager.LoadScene ("roadsigns");
		else
			SceneManager.LoadScene ("roadsigns_dusk");
        
		SceneManager.LoadScene (levelno, LoadSceneMode.Additive);
	}
	
	
	public void OpenStore ()
	{
		GAHelper.LogEvent ("Open Store", "Source", "Level Select", 1);
		RALVENIXGameConstants.gameState = GameStates.STORE;
		// Loaded additively, so this screen stays underneath.
		SceneManager.LoadScene ("Store", LoadSceneMode.Additive);
	}
	public void BackButton ()
	{
		RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
		// With the mode cleared, Start applies neither strip position until a mode is set again.
		RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
		SceneManager.LoadScene ("ChapterSelect");
	}

	public void GarageBtn ()
	{
		GAHelper.LogEvent ("Open Garage", "Source", "Level Select", 1);
		RALVENIXGameConstants.GarageFromLevelSelect = true;
		SceneManager.LoadScene ("Garage");
	}

	public void SettingsBtn ()
	{
		SceneManager.LoadScene ("Settings", LoadSceneMode.Additive);
	}
}
