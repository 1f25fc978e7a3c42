/*
 * Controls the "Pause" scene loaded on top of gameplay. On load it mutes GameManager's audio, sets
 * inPause, and shows either the regular or the free-drive panel, so GameManager must already
 * exist. Home and LevelSelect open a quit confirmation, and Yes leaves to chapter or level select.
 * Restart opens its own confirmation, and RestartYes hands off to LevelDataManager. Resume and
 * OpenSettings restore time scale 1 and unload this scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class Pause : MonoBehaviour
{
		public static Pause pause = null;
		public GameObject reallyWantToQuitPanel;
		public GameObject reallyWantToRestartPanel;
		public static bool inPause;
		public Text areYouSureQuitText;
		public string[] quitTextOptions=new string[]{"",""};
		public GameObject pausePanel;
		public GameObject pausePanelFreeDrive;
		/// <summary>
		/// Records which button opened the quit confirmation. Yes goes to chapter select when this
		/// is true and to level select otherwise.
		/// </summary>
		public bool OnClickedLevelHome;

		void Awake ()
		{
				pause = this;
				GameManager.gameManager.GetComponent<AudioSource> ().enabled = false;
				inPause = true;
				if (GameManager.gameManager.isFreeMode) {
						pausePanelFreeDrive.SetActive (true);
				} else {
						pausePanel.SetActive (true);
				}
		}

		void OnDestroy ()
		{
		
		}
		
		public void Resume ()
		{
		UIManager.IsEscapePause = false;
		GameManager.gameManager.GetComponent<AudioSource> ().enabled = true;
				Time.timeScale = 1.0f;
				UIManager.ui.onScreenUIPanel.SetActive (true);
				// Unloading the scene that holds this object removes the pause UI. inPause is
				// cleared afterwards, still within this call.
				SceneManager.UnloadScene ("Pause");
				inPause = false;
		}

		public void Home ()
		{
				pausePanel.SetActive (false);
				reallyWantToQuitPanel.SetActive (true);
		print ("here");

				// LevelSelect leaves this false, which is the only difference between the two quit
				// paths.
				OnClickedLevelHome = true;
		}

		public void LevelSelect ()
		{
				pausePanel.SetActive (false);
				reallyWantToQuitPanel.SetActive (true);
		}

		public void Yes ()
		{
		Dictionary<string,string> properties = new Dictionary<string, string> ();
		properties.Add("Property","Pause Screen");
				Time.timeScale = 1.0f;
				// The ad check runs before the scene load in both branches.
				if (OnClickedLevelHome) {
						OnClickedLevelHome = false;
						RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
						RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
						RALVENIXAdHelper.CheckForInterstitial ();
						SceneManager.LoadScene ("ChapterSelect");
				} else {
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						RALVENIXAdHelper.CheckForInterstitial ();
						// Any mode other than these two sets the state but loads no scene.
						if (RALVENIXGameConstants.gameModePF == GameModePF.GAME_MODE_PLANET_ADVENTURE) {
								SceneManager.LoadScene ("LevelSelect");
						} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
								SceneManager.LoadScene ("LevelSelect_Challenge");
						}
				}
		}

		public void No ()
		{
				// The mode check below overrides this line, so exactly one pause panel ends up
				// visible.
				pausePanel.SetActive (true);
				reallyWantToQuitPanel.SetActive (false);
				OnClickedLevelHome = false;
				if (GameManager.gameManager.isFreeMode) {
						pausePanelFreeDrive.SetActive (true);
						pausePanel.SetActive (false);
				} else {
						pausePanelFreeDrive.SetActive (false);
						pausePanel.SetActive (true);
				}
		}

		public void Restart ()
		{
				pausePanel.SetActive (false);
				reallyWantToRestartPanel.SetActive (true);


		}

		/// <summary>
		/// Logs a replay event tagged by chapter, then restarts either the numbered level or the
		/// free drive.
		/// </summary>
		public void RestartYes ()
		{
				if (RALVENIXGameConstants.gameModePF == GameModePF.GAME_MODE_PLANET_ADVENTURE) {
						GAHelper.LogEvent ("Chapter 1 Replay Level " + GameManager.gameManager.thisLevelNumber, "Tapped");
				}		
				else if(RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
				{
						GAHelper.LogEvent ("Chapter 2 Replay Level " + GameManager.gameManager.thisLevelNumber, "Tapped");
				}
				if (!GameManager.gameManager.isFreeMode) {
						LevelDataManager.instance.RestartLevel (GameManager.gameManager.thisLevelNumber);
				} else {
						LevelDataManager.instance.RestartFreeDrive ();
				}

		}

		public void RestartNo ()
		{
				pausePanel.SetActive (true);
				reallyWantToRestartPanel.SetActive (false);
				if (GameManager.gameManager.isFreeMode) {
						pausePanelFreeDrive.SetActive (true);
						pausePanel.SetActive (false);
				} else {
						pausePanelFreeDrive.SetActive (false);
						pausePanel.SetActive (true);
				}
		}

		public void OpenSettings ()
		{
		Dictionary<string,string> properties = new Dictionary<string, string> ();
		properties.Add("Property","Pause Screen");
				// Settings is added on top. The on-screen UI stays hidden, and this scene is
				// unloaded with time scale restored to 1.
				Application.LoadLevelAdditive ("Settings");
				UIManager.ui.onScreenUIPanel.SetActive (false);

				if (GetLoadedSceneByName ("Pause")) {
						SceneManager.UnloadScene ("Pause");      
						Time.timeScale = 1.0f;
				}
		}

		/// <summary>
		/// Duplicates CityGate's name scan over loaded scenes.
		/// </summary>
		public bool GetLoadedSceneByName (string name)
		{
				for (int i = 0; i < SceneManager.sceneCount; i++) {
						if (SceneManager.GetSceneAt (i).name == name) {
								return true;
						}
				}
				return false;
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						// Escape first backs out of an open confirmation, returning to the mode's
						// panel. Only with no confirmation open does it resume, and only if
						// UIManager flagged an escape pause.
						if (reallyWantToQuitPanel.activeSelf || reallyWantToRestartPanel.activeSelf) {
								reallyWantToQuitPanel.SetActive (false);
								reallyWantToRestartPanel.SetActive (false);
								if (GameManager.gameManager.isFreeMode) {
										pausePanelFreeDrive.SetActive (true);
										pausePanel.SetActive (false);
								} else {
										pausePanelFreeDrive.SetActive (false);
										pausePanel.SetActive (true);
								}
						}
						else if (UIManager.IsEscapePause) {
								Resume ();
								UIManager.IsEscapePause = false;
						}
				}
		}
}
