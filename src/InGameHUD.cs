/*
 * Runs a paged instruction overlay that also holds the drive-side and transmission choices. Awake
 * shows the first page, hides the overlay if it is a tutorial that was already completed, and
 * locks the OK button until a drive side is picked. NextPage steps through the pages. After the
 * last page it hides the overlay, and a single-page overlay also starts the car cameras and loads
 * the "HUD" scene additively. StartGame instead saves the completion flag and destroys the
 * overlay, while Update keeps the challenge text in line with GameManager's level settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameHUD : MonoBehaviour
{
    public GameObject[] allPages;
    /// <summary>
    /// Index of the visible page. NextPage increments it before showing a page, so it reaches
    /// allPages.Length only after the last page, which is the finish condition.
    /// </summary>
    int pageCounter = 0;

    public bool isTutorial; //Should this tutorial start in this game mode?

    // only to be used on the hud tutorial
    public GameObject tutorialObj;

    /// <summary>
    /// LHC and RHC act as a pair: selecting one disables its own button and enables the other.
    /// </summary>
    public Button LHC;
    public Button RHC;
    public GameObject Manual_on;
    public GameObject Manual_off;
    public Button okButton;

    // for time trials text mission
    public Text dynamicChallengeText;

    void Awake()
    {
        for (int i = 0; i < allPages.Length; i++)
        {
            allPages[i].SetActive(false);
            allPages[0].SetActive(true);
        }


        // tutorialCompleted reads a value saved in PlayerPrefs, so a tutorial finished in an
        // earlier session stays hidden.
        if (isTutorial && tutorialCompleted)
        {
            //Hide this tutorial
            gameObject.SetActive(false);
        }

        // Kept disabled until SelectLHC or SelectRHC runs, so the player must choose a drive side
        // before confirming.
        if (okButton != null)
            okButton.interactable = false;

    }

    void Update()
    {
        if (dynamicChallengeText != null)
        {
            // Both checks run in order, so on a level flagged as both, the speed-limit text
            // replaces the time-trial text.
            if (GameManager.gameManager.isTimetrial)
            {
                dynamicChallengeText.text = "REACH THE PARKING SPOT IN " + GameManager.gameManager.maxTimeInSeconds + " SECONDS!";

            }

            if (GameManager.gameManager.isSpeedLimitLevel)
            {
                dynamicChallengeText.text = "CROSS ALL CHECKPOINTS AT A \nMINIMUM SPEED OF " + GameManager.gameManager.minSpeedLimit+"mph";
            }
        }
    }

    public void NextPage()
    {
        // With 3 pages, taps take pageCounter to 1, 2, then 3. At 3 no index matches, so every
        // page is hidden and the finish block below runs.
        pageCounter++;

        for (int i = 0; i < allPages.Length; i++)
        {
            allPages[i].SetActive(false);

            if (i == pageCounter)
                allPages[i].SetActive(true);
        }


        print("page counter " + pageCounter);
        if (pageCounter == allPages.Length)
        {
            //Tutorial HUD Finished
            if (!isTutorial && allPages.Length == 1)
            {
                Camera.main.GetComponent<CarCameras>().StartCam();
            }

            gameObject.SetActive(false);

            if (GameManager.gameManager.thisLevelNumber == 1 && RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
            {
                GAHelper.LogEvent("Static Tutorial 1 (1st time game play","Tapped");
            }

            // Single-page overlays load the "HUD" scene additively, placing it over the current
            // scene.
            if(allPages.Length == 1){
                Application.LoadLevelAdditive("HUD");
            }
        }
    }

    public void ShowTutorial()
    {
        Camera.main.GetComponent<CarCameras>().StartCam();
        allPages[0].SetActive(true);
    }

    public void StartGame()
    {
        if (GameManager.gameManager.thisLevelNumber == 1 && RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            GAHelper.LogEvent("Static Tutorial 1 (1st time game play","Tapped");
        }

        // Saving the flag makes Awake hide tutorial overlays in later sessions.
        tutorialCompleted = true;

        Camera.main.GetComponent<CarCameras>().StartCam();
        Destroy(gameObject);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stored through PlayerPrefsX under "tutorialCompleted". The setter saves right away so the
    /// flag persists.
    /// </summary>
    public static bool tutorialCompleted
    {
        get { return PlayerPrefsX.GetBool("tutorialCompleted", false); }
        set { PlayerPrefsX.SetBool("tutorialCompleted", value); PlayerPrefs.Save(); }
    }

    public void SelectLHC()
    {
        LHC.interactable = false;
        RHC.interactable = true;
        // Left-hand drive is stored as 1, and SelectRHC stores 2.
        PlayerPrefs.SetInt("drive", 1);
        PlayerPrefs.Save();

        GAHelper.LogEvent("Controls Selected - Touch - LHD (Settings menu)","Tapped");

        // The preference above is saved even when no GameManager exists. The live drive and UI are
        // updated only when the managers are present.
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.LEFT_HAND;
            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateDrive();
            }
        }
        okButton.interactable = true;
    }

    public void SelectRHC()
    {
        RHC.interactable = false;
        LHC.interactable = true;
        PlayerPrefs.SetInt("drive", 2);
        PlayerPrefs.Save();

        GAHelper.LogEvent("Controls Selected - Touch - RHD (Settings menu)","Tapped");

        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.RIGHT_HAND;

            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateDrive();
            }
        }

        okButton.interactable = true;
    }


    public void MaultransmissionBtn()
	{		
		GAHelper.LogEvent("Controls Selected - Touch - MD (Settings menu)","Tapped");
        // Flips the shared manual-transmission flag and swaps which of the two indicator objects
        // is shown to match.
        if (!RALVENIXGameConstants.IsManualTransmission)
        {
            RALVENIXGameConstants.IsManualTransmission = true;
            Manual_on.SetActive(true);
            Manual_off.SetActive(false);
        }
        else
        {
            RALVENIXGameConstants.IsManualTransmission = false;
            Manual_on.SetActive(false);
            Manual_off.SetActive(true);
        }

        if (GameManager.gameManager != null && UIManager.ui != null)
        {
            UIManager.ui.UpdateDrive();
        }
    }
}
