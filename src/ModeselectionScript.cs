/*
 * Drives a paged mode-select screen. Start rebuilds the star total from saved level results, sets
 * up the arrows and page dots, and may jump straight into a chapter. Update turns horizontal drags
 * into page changes and slides the levels panel toward the current page's x position. NextPage,
 * PrevPage and backButton keep the private counter and the arrow buttons in step, and RefreshDots
 * copies counter onto the dots. counter indexes pagePos, iphonePagePos and dots together, so all
 * three need at least pagePos.Length entries.
 */
using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModeselectionScript : MonoBehaviour
{
    public Text starsCount;

    public RectTransform levelsPanel;

    public RectTransform promoPanel;

    /// <summary>
    /// Set only by ChangePage. It is separate from counter, which is what drives paging.
    /// </summary>
    public int currentPageNumber;

    public Text modeSelectText;

    public Button leftButton;

    public Button rightButton;

    public int[] pagePos;

    public int[] iphonePagePos;

    /// <summary>
    /// Current page index, kept between 0 and pagePos.Length - 1 by NextPage and PrevPage.
    /// </summary>
    private int counter;

    public GameObject LevelSelectPanel;

    public Image[] dots;

    public Sprite selectedSprite;

    public Sprite unSelectedSprite;

    public RectTransform chapterSelectPanel;

    /// <summary>
    /// Pointer position at the press, compared with the release position to detect a swipe.
    /// </summary>
    private Vector2 startPos;

    public GameObject downloadPanel;

    public GameObject[] oneGBTexts;

    public GarageButtons garageBlip;

    public void UpdateStars()
    {
    }

    private void Start()
    {
        modeSelectText.text = "MODE SELECT";
        MainMenu.menu.overrideAds = true;
        // SystemInfo.systemMemorySize is in megabytes, so devices with 1024 MB or less show the
        // oneGBTexts and all others hide them.
        if (SystemInfo.systemMemorySize < 1025)
        {
            for (int i = 0; i < oneGBTexts.Length; i++)
            {
                oneGBTexts[i].SetActive(true);
            }
        }
        else
        {
            for (int j = 0; j < oneGBTexts.Length; j++)
            {
                oneGBTexts[j].SetActive(false);
            }
        }
        // Reset before the tally so that reopening the screen does not add onto an earlier total.
        GameConstants.totalStars = 0;
        // Saved values map to stars as 2 → 1, 3 → 2 and 4 → 3, and any other value gives 0. For
        // example, Level1 = 4 and Level2 = 2 give 4 stars.
        for (int k = 1; k <= 140; k++)
        {
            if (PlayerPrefs.GetInt("Level" + k) == 2)
            {
                GameConstants.totalStars++;
            }
            else if (PlayerPrefs.GetInt("Level" + k) == 3)
            {
                GameConstants.totalStars += 2;
            }
            if (PlayerPrefs.GetInt("Level" + k) == 4)
            {
                GameConstants.totalStars += 3;
            }
        }
        if (!GameConstants.isAndroidPhone)
        {
            this.chapterSelectPanel.localScale = Vector2.one * 0.665f;
        }
        this.leftButton.gameObject.SetActive(false);
        this.dots[0].sprite = selectedSprite;
        this.dots[0].SetNativeSize();
        RefreshDots();
        // Reruns the StarsRequired component's Start, if one exists, after the total has been
        // rebuilt.
        if (FindObjectOfType<StarsRequired>() != null)
        {
            FindObjectOfType<StarsRequired>().Start();
        }
        // Values 1 to 4 each open one chapter through MainMenu, and any other value opens nothing.
        if (PlayerPrefs.GetInt("DirectToChapter") == 1)
        {
            MainMenu.menu.OpenBasementParking();
        }
        if (PlayerPrefs.GetInt("DirectToChapter") == 2)
        {
            MainMenu.menu.openRoadSigns();
        }
        if (PlayerPrefs.GetInt("DirectToChapter") == 3)
        {
            MainMenu.menu.OpencarTest();
        }
        if (PlayerPrefs.GetInt("DirectToChapter") == 4)
        {
            MainMenu.menu.OpenFreeDrive();
        }
        // Cleared afterwards so the jump happens only for the one load that asked for it.
        PlayerPrefs.SetInt("DirectToChapter", 0);
    }

    public void HideGarageBlip()
    {
        if (this.garageBlip.SpawnerBlip != null)
        {
            this.garageBlip.SpawnerBlip.SetActive(false);
        }
    }

    private void OnEnable()
    {
        MainMenu.menu.overrideAds = true;
        GameConstants.ShowNewChapterBlip = false;
        MainMenu.menu.ExitPopUp.SetActive(false);
        MainMenu.menu.carselectcanvas.SetActive(false);
    }

    private void local_combo_purchase()
    {
        GameConstants.ComboPurchased = true;
    }

    private void Update()
    {
        // Swipes and panel sliding pause while the download panel is showing.
        if (!this.downloadPanel.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                this.startPos = Input.mousePosition;
            }
            if (Input.GetMouseButtonUp(0))
            {
                // A drag of more than 20 pixels to the right goes back a page, and one of more
                // than 20 to the left goes forward. Shorter drags change nothing.
                if (Input.mousePosition.x - this.startPos.x > 20f)
                {
                    if (this.counter <= this.pagePos.Length)
                    {
                        this.PrevPage();
                    }
                }
                else if (Input.mousePosition.x - this.startPos.x < -20f && this.counter >= 0)
                {
                    this.NextPage();
                }
            }
            if (!GameConstants.isAndroidPhone)
            {
                // Each frame the panel moves 5 × deltaTime of the remaining gap, about 8% at 60
                // fps, so it eases in and slows as it nears the target.
                this.levelsPanel.anchoredPosition = Vector2.Lerp(this.levelsPanel.anchoredPosition, new Vector2(this.pagePos[this.counter], this.levelsPanel.anchoredPosition.y), 5f * Time.deltaTime);
            }
            else
            {
                this.levelsPanel.anchoredPosition = Vector2.Lerp(this.levelsPanel.anchoredPosition, new Vector2(this.iphonePagePos[this.counter], this.levelsPanel.anchoredPosition.y), 5f * Time.deltaTime);
            }
        }
        // On page 1 this shows the left arrow every frame, whatever else hid it.
        if (this.counter == 1)
        {
            this.leftButton.gameObject.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.backButton();
        }
    }

    public void ChangePage(int page)
    {
        this.currentPageNumber = page;
        // Only pages 0 and 1 change the header; other values keep the current text.
        if (page == 1)
        {
            this.modeSelectText.text = "MODE SELECT";
        }
        else if (page == 0)
        {
            this.modeSelectText.text = "ALSO PLAY";
        }
    }

    public void OpenSetting()
    {
        Dictionary<string, string> properties = new Dictionary<string, string>();
        properties.Add("Property", "Mode Select");
        Application.LoadLevelAdditive("Settings");
        GameConstants.fromScreen = "modes";
    }

    public void NextPage()
    {
        if (this.counter < this.pagePos.Length - 1)
        {
            this.counter++;
        }
        // Page 2 is titled ALSO PLAY and every other page MODE SELECT.
        if (this.counter == 2)
        {
            this.modeSelectText.text = "ALSO PLAY";
        }
        else
        {
            this.modeSelectText.text = "MODE SELECT";
        }
        // With three pagePos entries, moving from page 1 to page 2 reaches the last index and
        // hides the right arrow.
        if (this.counter >= this.pagePos.Length - 1)
        {
            this.rightButton.gameObject.SetActive(false);
        }
        else
        {
            this.rightButton.gameObject.SetActive(true);
        }
        RefreshDots();
        // After a forward move there is a page behind, so the left arrow is shown.
        this.leftButton.gameObject.SetActive(true);
    }

    private void RefreshDots()
    {
        for (int i = 0; i < this.dots.Length; i++)
        {
            // SetNativeSize below resizes each dot to whichever sprite it now holds.
            if (i == this.counter)
            {
                this.dots[i].sprite = this.selectedSprite;
            }
            else
            {
                this.dots[i].sprite = this.unSelectedSprite;
            }
            this.dots[i].SetNativeSize();
        }
    }

    public void PrevPage()
    {
        // Stops at page 0. On page 0, PrevPage only refreshes the header, arrows and dots.
        if (this.counter > 0)
        {
            this.counter--;
        }
        if (this.counter == 2)
        {
            this.modeSelectText.text = "ALSO PLAY";
        }
        else
        {
            this.modeSelectText.text = "MODE SELECT";
        }
        // Stepping back always leaves a page ahead, so the right arrow is shown.
        this.rightButton.gameObject.SetActive(true);
        if (this.counter <= 0)
        {
            this.leftButton.gameObject.SetActive(false);
        }
        else
        {
            this.leftButton.gameObject.SetActive(true);
        }
        RefreshDots();
    }

    /// <summary>
    /// The arrows are hidden while the level panel covers the pages; backButton restores those the
    /// current page has.
    /// </summary>
    public void showLevelSelectPanel()
    {
        this.leftButton.gameObject.SetActive(false);
        this.rightButton.gameObject.SetActive(false);
        this.LevelSelectPanel.SetActive(true);
        GameConstants.constants.currentScene = GameConstants.Scenes.FREE;
        GameConstants.constants.currentMode = GameConstants.Modes.Free;
    }

    public void backButton()
    {
        MainMenu.FreeModeDownload = false;
        // Applies the same arrow rules as NextPage and PrevPage, recomputed from counter because
        // showLevelSelectPanel hid both arrows.
        this.leftButton.gameObject.SetActive(this.counter > 0);
        this.rightButton.gameObject.SetActive(this.counter < this.pagePos.Length - 1);
        this.LevelSelectPanel.SetActive(false);
    }

    public void OpenOffers()
    {
        Dictionary<string, string> properties = new Dictionary<string, string>();
        // The Source label depends on whether a LevelSelect component is currently loaded.
        if (FindObjectOfType<LevelSelect>() == null)
        {
            properties.Add("Source", "Chapter Select");
        }
        else
        {
            properties.Add("Source", "Level Select");
        }
        Application.LoadLevelAdditive("Offers");
    }
}
