using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-level HUD, loaded additively as the "HUD" scene. It shows speed, lives, stars, the
/// instructor and the notifications the rule scripts raise, holds the pedal input the car reads,
/// and owns the level clock.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager ui;

    /// <summary>
    /// Set while the game is paused, so a held or repeated Escape does not pause again and the next
    /// Escape resumes.
    /// </summary>
    public static bool IsEscapePause;

    public GameObject onScreenUIPanel;

    public GameObject map;

    public GameObject Yoyo;

    public GameObject feedBackPanel;

    public GameObject levelEndPanel;

    public Text timer;

    public Text speedText;

    public Text damageText;

    public Text starsText;

    public Text multiCarText;

    public Steering steering;

    public GameObject steeringWheel;

    public GameObject leftHandControls;

    public GameObject rightHandControls;

    public GameObject tiltControls;

    public GameObject buttonControls;

    public GameObject manualGear;

    public Image instructorFace;

    public Sprite happyFace;

    public Sprite angryFace;

    public Text instructorName;

    public GameObject notificationPanel;

    public Text notificationText;

    public GameObject customNotificationPanel;

    public Text customNotificationText;

    public GameObject rewardPenaltyPanel;

    public Text rewardPenaltyCoinsText;

    public Text rewardPenaltyReasonText;

    public GameObject blinkersNotificationPanel;

    public GameObject goodText;

    public GameObject revivePanel;

    [HideInInspector]
    public bool bGameWon;

    /// <summary>
    /// Pedal positions from 0 (released) to 1 (fully down); VehicleControl reads them.
    /// </summary>
    [HideInInspector]
    public float accelInput;

    [HideInInspector]
    public float brakeInput;

    private bool wasInGame;

    private void Awake()
    {
        ui = this;
        IsEscapePause = false;
    }

    private void Start()
    {
        notificationPanel.SetActive(false);
        customNotificationPanel.SetActive(false);
        rewardPenaltyPanel.SetActive(false);
        blinkersNotificationPanel.SetActive(false);
        goodText.SetActive(false);
        revivePanel.SetActive(false);
        // The saved controls choice: 1 left hand, 2 right hand, 3 tilt, 4 buttons, in the order of
        // GameManager.allDrives.
        GameManager.gameManager.currentDrive = (GameManager.allDrives)(PlayerPrefs.GetInt("drive", 1) - 1);
        UpdateDrive();
        UpdateDamage();
        UpdateCharacter();
    }

    /// <summary>
    /// The level clock: shows the time left, starts a time trial's clock once play begins, and
    /// ends a timed level when it reaches 0 during play. GameManager first computes the time left
    /// on the frame after play begins, so the check waits for a frame already in play.
    /// </summary>
    private void Update()
    {
        GameManager gm = GameManager.gameManager;
        bool inGame = gm.currentGameState == GameManager.AllGameStates.INGAME;
        timer.gameObject.SetActive(gm.hasTimer || gm.isTimetrial);
        timer.text = gm.timeRemaining.ToString();
        if (gm.isTimetrial && inGame)
        {
            gm.timerStarted = true;
        }
        if (gm.hasTimer && gm.timeRemaining <= 0 && inGame && wasInGame && !GameManager.levelEnd)
        {
            gm.TimeUp();
        }
        wasInGame = inGame;
    }

    public void _Pause()
    {
        Application.LoadLevelAdditive("Pause");
        IsEscapePause = true;
        Time.timeScale = 0f;
        onScreenUIPanel.SetActive(false);
    }

    public void Accelerator(float value)
    {
        accelInput = value;
    }

    public void Brake(float value)
    {
        brakeInput = value;
    }

    public void UpdateSpeed(short speed)
    {
        speedText.text = speed.ToString();
    }

    public void UpdateStars(int stars)
    {
        starsText.text = stars.ToString();
    }

    /// <summary>
    /// Shows the lives left out of the car's health.
    /// </summary>
    public void UpdateDamage()
    {
        damageText.text = GameManager.gameManager.currentDamage + "/" + GameManager.gameManager.maxDamage;
    }

    /// <summary>
    /// Shows only the controls of the current drive mode, and the gear stick with manual
    /// transmission.
    /// </summary>
    public void UpdateDrive()
    {
        GameManager.allDrives drive = GameManager.gameManager.currentDrive;
        leftHandControls.SetActive(drive == GameManager.allDrives.LEFT_HAND);
        rightHandControls.SetActive(drive == GameManager.allDrives.RIGHT_HAND);
        tiltControls.SetActive(drive == GameManager.allDrives.ACCELEROMETER);
        buttonControls.SetActive(drive == GameManager.allDrives.BUTTONS);
        manualGear.SetActive(RALVENIXGameConstants.IsManualTransmission);
    }

    public void UpdateMultiCarText(int index, int count)
    {
        multiCarText.text = (index + 1) + "/" + count;
    }

    public void UpdateCharacter()
    {
        instructorName.text = RALVENIXGameConstants.CurrentlyChosenCharacter;
    }

    public void ShowRevivePanel(bool show)
    {
        revivePanel.SetActive(show);
    }

    /// <summary>
    /// Shows the instructor's message for GameManager's notificationTime seconds, with the happy
    /// face for good news and the angry one otherwise.
    /// </summary>
    public void ShowNotificationPanel(string message, bool good)
    {
        notificationText.text = message;
        instructorFace.sprite = good ? happyFace : angryFace;
        notificationPanel.SetActive(true);
        CancelInvoke("HideNotificationPanel");
        Invoke("HideNotificationPanel", GameManager.gameManager.notificationTime);
    }

    public void HideNotificationPanel()
    {
        notificationPanel.SetActive(false);
    }

    public void ShowCustomNotification(string message)
    {
        customNotificationText.text = message;
        customNotificationPanel.SetActive(true);
        CancelInvoke("HideCustomNotification");
        Invoke("HideCustomNotification", GameManager.gameManager.notificationTime);
    }

    private void HideCustomNotification()
    {
        customNotificationPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the coins won (+) or lost (-) and the reason.
    /// </summary>
    public void ShowRewardPenaltyNotification(int coins, string reason)
    {
        rewardPenaltyCoinsText.text = coins > 0 ? "+" + coins : coins.ToString();
        rewardPenaltyReasonText.text = reason;
        rewardPenaltyPanel.SetActive(true);
        CancelInvoke("HideRewardPenaltyNotification");
        Invoke("HideRewardPenaltyNotification", GameManager.gameManager.notificationTime);
    }

    private void HideRewardPenaltyNotification()
    {
        rewardPenaltyPanel.SetActive(false);
    }

    public void ShowBlinkersNotification()
    {
        blinkersNotificationPanel.SetActive(true);
        CancelInvoke("HideBlinkersNotification");
        Invoke("HideBlinkersNotification", GameManager.gameManager.notificationTime);
    }

    private void HideBlinkersNotification()
    {
        blinkersNotificationPanel.SetActive(false);
    }

    public void ShowGoodText()
    {
        goodText.SetActive(true);
    }

    public void HideGoodText()
    {
        goodText.SetActive(false);
    }

    public void HideOnScreenUI()
    {
        onScreenUIPanel.SetActive(false);
    }
}
