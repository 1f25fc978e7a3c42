/*
 * Keeps a single object alive across scene loads and maps each press of the Escape key (the
 * Android back button) to one step back through the menus. Awake keeps the first instance and
 * destroys any later copy, so only one Update runs per frame. Each press takes the first matching
 * branch: an open Store overlay, then open Settings, then per-scene popups, and finally a load of
 * the parent scene. Routing depends on shared static flags in RALVENIXGameConstants
 * (isStoreLoaded, SettingsOpen, gameModePF, the Garage origin flags), which this code both reads
 * and resets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RALVENIXBackButtonHelper : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance to run Awake. It stays set while that object lives, because the
    /// object is never unloaded with its scene.
    /// </summary>
    static RALVENIXBackButtonHelper instance = null;

    void Awake()
    {
        // A copy placed in a scene that is loaded again finds instance already set and removes
        // itself. Without this, each copy would act on the same key press.
        if(instance)
        {
            DestroyObject(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The Store scene sits on top of the active scene, so it is closed first. The
            // exception is when Settings is open, which takes priority.
            if (RALVENIXGameConstants.isStoreLoaded == true&& !RALVENIXGameConstants.SettingsOpen)
            {
                // The flag is cleared before the unload, so a press in the next frame is routed by
                // the active scene instead of trying to unload Store again.
                RALVENIXGameConstants.isStoreLoaded = false;
                // The listed menu scenes pass false as the second showBanner argument, and every
                // other scene passes true. In both cases the phone or tablet banner ID is chosen
                // by DeviceSize.isPhone().
                if (SceneManager.GetActiveScene().name == "ChapterSelect" || SceneManager.GetActiveScene().name == "Garage" || SceneManager.GetActiveScene().name == "roadsigns" || SceneManager.GetActiveScene().name == "roadsigns_dusk" || SceneManager.GetActiveScene().name == "LevelSelect" || SceneManager.GetActiveScene().name == "LevelSelect_Challenge")
                {
                    MoPub.showBanner((DeviceSize.isPhone()) ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
                }
                else
                {
                    MoPub.showBanner((DeviceSize.isPhone()) ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
                }
                SceneManager.UnloadScene("Store");

            }
            
            else if(RALVENIXGameConstants.SettingsOpen)
            {
                RALVENIXGameConstants.SettingsOpen = false;
                Settings.settings.GoBack();
            }
			else if (SceneManager.GetActiveScene().name == "ChapterSelect" && RALVENIXGameConstants.isStoreLoaded==false)
            {
                // The three popups are checked together and all hidden at once. The press only
                // closes them and does not leave ChapterSelect.
                if( ChapterSelect._inst.FreeDriveLockedPopUp.activeInHierarchy || ChapterSelect._inst.FreeDriveUnLockedPopUp.activeInHierarchy || ChapterSelect._inst.CongratsPopUp.activeInHierarchy)
                {

                    ChapterSelect._inst.FreeDriveLockedPopUp.SetActive(false);
                    ChapterSelect._inst.FreeDriveUnLockedPopUp.SetActive(false);
                    ChapterSelect._inst.CongratsPopUp.SetActive(false);
                }
                else if( ChapterSelect._inst.permissionPopup.activeInHierarchy )
                {
                      // The permission popup is not hidden directly. The press calls
                      // RequestPermission instead.
                      ChapterSelect._inst.RequestPermission();
                }
                else if(ChapterSelect._inst.TimePanel.activeInHierarchy)
                {
                    ChapterSelect._inst.TimePanel.gameObject.SetActive(false);

				}
				else if(ChapterSelect._inst.ProfilePanel.activeInHierarchy)
				{
					ChapterSelect._inst.ProfilePanel.gameObject.SetActive(false);

				}
                else if(RALVENIXGameConstants.SettingsOpen)
                {
                    RALVENIXGameConstants.SettingsOpen = false;
                    Settings.settings.GoBack();
                }
				else
				{
					// With no popup or panel open, the press returns to Intro, and gameState is
					// set to match before the load.
					RALVENIXGameConstants.gameState = GameStates.INTRO;
					SceneManager.LoadScene("Intro");
				}
            }

			else if ((SceneManager.GetActiveScene().name == "LevelSelect" || SceneManager.GetActiveScene().name == "LevelSelect_Challenge")
                     && RALVENIXGameConstants.isStoreLoaded == false)
            {
                if(RALVENIXGameConstants.SettingsOpen)
                {
                    RALVENIXGameConstants.SettingsOpen = false;
                    Settings.settings.GoBack();
                }
                else
                {
                    // Leaving LevelSelect resets the mode to GAME_MODE_NONE, so the Garage
                    // fallback later sends the player to ChapterSelect rather than a level list.
                    RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
                    RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
                    SceneManager.LoadScene("ChapterSelect");
                }
			}
			else if (SceneManager.GetActiveScene().name == "GameOver")
			{
                if( RALVENIXGameConstants.isStoreLoaded==true)
                {
                    RALVENIXGameConstants.isStoreLoaded = false;
                    
                   SceneManager.UnloadScene("Store");
                }
                else if(GameOver._inst.FeedbackPanel.activeInHierarchy)
                {
                    GameOver._inst.FeedbackPanel.SetActive(false);
                }
                else if(NewCarUnlocked.instance != null && NewCarUnlocked.instance.CarUnlockPopUpActive)
                {
                    NewCarUnlocked.instance.CarUnlockPopUpActive = false;
                    SceneManager.UnloadScene("CarUnlocked");
                }

                else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                {
                    // In challenge mode, GarageFromLevelSelect is cleared before returning to the
                    // challenge level list, so a stale flag does not steer a later Garage exit.
                    RALVENIXGameConstants.GarageFromLevelSelect = false;
                    RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
                    SceneManager.LoadScene("LevelSelect_Challenge");
                }
                else
                {
                    RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
                    SceneManager.LoadScene("LevelSelect");
                }
			}
				
			else if (SceneManager.GetActiveScene().name == "Garage" && RALVENIXGameConstants.isStoreLoaded == false)
            {
                 

                // These popups are dismissed, and that is all this press does; the next one leaves
                // the Garage.
                if (BaseGarage._inst.CarLockedPopUp.activeInHierarchy || BaseGarage._inst.NotEnoughCoinsSlider.activeInHierarchy)
                {
                    
                    // Both dismiss methods are called whichever popup was showing, so one press
                    // closes either of them.
                    BaseGarage._inst.LaterCar();
                    BaseGarage._inst.LaterColorSlider();
                }

                else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                {
                    RALVENIXGameConstants.GarageFromLevelSelect = false;
                    RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
                    SceneManager.LoadScene("LevelSelect_Challenge");
                }
				else if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
				{
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
					SceneManager.LoadScene("LevelSelect");
				}
				else if (RALVENIXGameConstants.GarageFromLevelSelect)
				{
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
					if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
						SceneManager.LoadScene("LevelSelect");
					else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
						SceneManager.LoadScene("LevelSelect_Challenge");
				}
				else if (RALVENIXGameConstants.GarageFromLevelEnd)
				{
					// Both origin flags are cleared here, so a later Garage visit from elsewhere
					// falls through to the ChapterSelect branch.
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					RALVENIXGameConstants.GarageFromLevelEnd = false;
					RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
					if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
						SceneManager.LoadScene("LevelSelect");
					else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
						SceneManager.LoadScene("LevelSelect_Challenge");
				}
				else
				{
					// If no mode or origin flag applies, the press falls back to the chapter list.
					RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
					SceneManager.LoadScene("ChapterSelect");
				}
			}

        }
    }

    void OnDestroy()
    {
    }

}
