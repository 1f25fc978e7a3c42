/*
 * Runs one driving level. Awake and Start set up music, analytics, the player's car, additive HUD
 * scenes and per-level limits. Update then drives a state machine held in currentGameState: while
 * INGAME it reads steering and timers; when a rewarded video can be offered it detours through
 * REVIVE; on GAMEWIN or GAMELOSE it settles stars, coins and unlocks in player prefs and loads the
 * GameOver scene. Spots in allParkings are completed in order through Parked, which is called from
 * outside this class, and finishing the last pending spot switches the state to GAMEWIN. Other
 * scripts reach this object through the static gameManager field set in Awake, and can write its
 * public fields directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using Supersonic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// States for the switch in Update. WAITING becomes INGAME on the first touch or mouse click.
    /// GAMEWIN and GAMELOSE each run their case for a single frame and then move on, to OTHER or
    /// REVIVE. PAUSED has no case of its own and falls through to the empty default.
    /// </summary>
    public enum AllGameStates
    {
        WAITING,
        INGAME,
        PAUSED,
        GAMEWIN,
        GAMELOSE,
        REVIVE,
        OTHER
    }

    /// <summary>
    /// Public so other scripts can switch it; in the shown code only Update and Parked assign it.
    /// </summary>
    public AllGameStates currentGameState;


    /// <summary>
    /// Seconds left, recomputed every INGAME frame either from level time or from the timer field
    /// (see settimer). It can go below zero, and the time-trial revive check treats any value at or
    /// below zero as expired.
    /// </summary>
    [HideInInspector]
    public int timeRemaining;


    /// <summary>
    /// Added back onto the remaining time in the hasTimer branch of Update. Nothing in this class
    /// assigns it.
    /// </summary>
    [HideInInspector]
    public int timeToStartGame;


    /// <summary>
    /// Only ACCELEROMETER is handled differently in Update; every other value steers from the
    /// on-screen Steering wheel.
    /// </summary>
    public enum allDrives
    {
        LEFT_HAND,
        RIGHT_HAND,
        ACCELEROMETER,
        BUTTONS
    }

    public allDrives currentDrive;

    public bool isFirstLevel;

    [HideInInspector]
    public Rigidbody myCarRigidbody;

    /// <summary>
    /// Spots in the order they must be completed. The array must hold at least one element, because
    /// Awake and Start read index 0 without a check. A spot counts as done when its MainParker
    /// component is disabled, not when its GameObject is inactive.
    /// </summary>
    public MainParker[] allParkings;

    public Transform arrow;

    public string startupText;

    /// <summary>
    /// Static, so any script can read it without a reference. Start resets it to false, and it
    /// becomes true on a win, a final loss or TimeUp.
    /// </summary>
    public static bool levelEnd;

    public GameManager.characterSlect CompanionSelect;

    /// <summary>
    /// When true, _displayPointer sends the pointer to the car at carsContainer.allCars[carCounter]
    /// instead of to pointercompass.
    /// </summary>
    public bool manualSelect;

    public int carCounter;

    public GameObject pointercompass;

    private GameObject tempObject;

    /// <summary>
    /// GameObject of the spot the player is heading for. It starts at allParkings[0] and moves one
    /// spot forward each time Parked advances.
    /// </summary>
    [HideInInspector]
    public GameObject currentParkingspot;

    [HideInInspector]
    public VehicleControl myCar;

    [HideInInspector]
    public Steering steer;

    private int currentCarNumber;

    public bool isRaining;

    public bool hasTimer;

    public bool isTimetrial;

    public TimeTrail tt;

    private int successCount;

    public Sprite character;

    public Image AssignCharater;

    /// <summary>
    /// Found in Start. Its first car slot gives the spawn pose, and SwitchCar reparents cars under
    /// it, so it must exist in the scene.
    /// </summary>
    private AllCarsContainer carsContainer;

    [HideInInspector]
    public int carNumber;

    [HideInInspector]
    public int starCollectedInFreeDrive;

    public bool isFreeMode;

    /// <summary>
    /// Static handle assigned in Awake; if more than one GameManager wakes, the last one wins. The
    /// reward code reads gameManager.thisLevelNumber, which is this same instance.
    /// </summary>
    public static GameManager gameManager = null;

    [HideInInspector]
    private float reviveStartTimer;

    [HideInInspector]
    public bool ignoredRule;

    public bool headlightsON;

    private LevelPackManager levelPackManager;

    /// <summary>
    /// Outside the macOS editor, this limits a level to one revive offer: both revive checks need
    /// it false, and both set it to true. It is never reset in this class.
    /// </summary>
    private bool revived;


    [HideInInspector]
    public bool addedNewHud;

    [HideInInspector]
    public int HudCounter;

    [HideInInspector]
    public bool hasStartButton;

    public Sprite normalInstructorImage;

    public Sprite happyInstructorImage;

    public Sprite angryInstructorImage;

    public GameObject map;

    public bool hasInstructor;

    /// <summary>
    /// One-based. Every reward array is indexed with thisLevelNumber - 1, so level 1 reads element
    /// 0, and each array needs at least thisLevelNumber entries.
    /// </summary>
    public int thisLevelNumber;

    /// <summary>
    /// Unlocked in prefs on a win, and used as a build index by StartLevelDelayed1.
    /// </summary>
    public int nextLevelNumber;

    /// <summary>
    /// When true, Start spawns no car, so among the methods here myCar is set only by SwitchCar or
    /// chagecarfortimetrial. Parked also asks TimeTrail to change car after each completed spot.
    /// </summary>
    public bool multiParkingLevel;

    public SwitchCar switchCar;

    [HideInInspector]
    public int coinsDeductedForSeatBelt;

    [HideInInspector]
    public int coinsDeductedForBlinker;

    [HideInInspector]
    public int coinsDeductedForRoadsigns;

    [HideInInspector]
    public int totalCreditsDeducted;

    [HideInInspector]
    public int coinsAddedForBlinkers;

    [HideInInspector]
    public int coinsAddedForSeatBelt;

    [HideInInspector]
    public int coinsAddedForRoadSigns;

    [HideInInspector]
    public int totalCreditsEarned;

    public bool isChallengeLevel;

    [HideInInspector]
    public bool timerStarted;

    public bool isSpeedLimitLevel;

    /// <summary>
    /// Balance read at the start of the GAMEWIN and GAMELOSE cases, before any coins are added, so
    /// it holds the pre-reward amount.
    /// </summary>
    [HideInInspector]
    public int oldCoinsBalance;

    private bool comboPurchased;

    /// <summary>
    /// When true, Start cuts currentDamage to 1, which a win scores as one star.
    /// </summary>
    public bool isAccuracyTest;

    private Compass tempCompass;

    private GameObject temp_ref_obj;

    [HideInInspector]
    public int currentParkingNumber;

    /// <summary>
    /// Seconds accumulated while timerStarted is true. settimer turns it into timeRemaining.
    /// </summary>
    [HideInInspector]
    public float timer;

    private int starsCount;

    [HideInInspector]
    public bool gotHitwithAi;

    public int NoOfcheckpoints;

    /// <summary>
    /// The Inspector value does not survive: Awake sets it to 4, and Start replaces that with the
    /// spawned car's Cars.health whenever a car exists.
    /// </summary>
    public int maxDamage = 3;

    public int maxTimeInSeconds = 120;

    /// <summary>
    /// Higher is better: it starts equal to maxDamage. On a win, any value above 2 gives three
    /// stars, 2 gives two and 1 gives one. Parked refills it from maxDamage if it is 0 when the
    /// last spot completes.
    /// </summary>
    [HideInInspector]
    public int currentDamage = 5;

    public int notificationTime = 5;

    /// <summary>
    /// Overwritten in Start for challenge levels 4, 9, 14, 19 and 23; every other level keeps this
    /// value.
    /// </summary>
    [HideInInspector]
    public int minSpeedLimit = 140;

    private string _Text = "STAY TUNED TO EXPLORE MORE OF CITY WITH YOUR FRIENDS!";

    private enum DOWNLOAD_ASSET_TYPE
    {
        PACK_1,
        PACK_2,
        PACK_3,
        ASSET_TYPE_NONE
    }

    private GameManager.DOWNLOAD_ASSET_TYPE assetType = GameManager.DOWNLOAD_ASSET_TYPE.ASSET_TYPE_NONE;

    /// <summary>
    /// Serializable so Unity shows its flags and sprite arrays in the Inspector as part of
    /// CompanionSelect.
    /// </summary>
    [Serializable]
    public class characterSlect
    {
        public bool justin = true;

        public bool olivia;

        public bool micheal;

        public bool Mia;

        public Sprite[] sp_justin;

        public Sprite[] sp_olivia;

        public Sprite[] sp_micheal;

        public Sprite[] sp_mia;
    }

    /// <summary>
    /// Awake runs before any Start in the scene, so other objects can already use gameManager in
    /// their own Start.
    /// </summary>
    private void Awake()
    {
        gameManager = this;

        // A random clip is picked only when AudioManager offers more than one. Random.Range with
        // int bounds excludes the upper bound, so the index is always inside BGAudio.
        if (AudioManager.aud != null && AudioManager.aud.BGAudio.Length > 1)
        {
            GetComponent<AudioSource>().clip = AudioManager.aud.BGAudio[UnityEngine.Random.Range(0, AudioManager.aud.BGAudio.Length)];
        }
        // A spatial blend of zero plays the music as 2D, at the same volume wherever the camera
        // is.
        GetComponent<AudioSource>().spatialBlend = 0;

        // Provisional value. Start replaces maxDamage with the car's health once the car is
        // spawned.
        maxDamage = 4;
        currentDamage = maxDamage;

        RALVENIXGameConstants.gameOverByPedestrian = false;

        // Mirrors isFreeMode into a shared static flag. Start analytics are sent only for the two
        // named free-drive scenes.
        if (isFreeMode)
        {
            RALVENIXGameConstants.isPlayingFreeDrive = true;
            if (SceneManager.GetActiveScene().name == "roadsigns")
            {
                GAHelper.LogEvent("FD 1 - Start", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
            }
            else if (SceneManager.GetActiveScene().name == "roadsigns_dusk")
            {
                GAHelper.LogEvent("FD 2 - Start", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
            }
        }
        else
        {
            RALVENIXGameConstants.isPlayingFreeDrive = false;
        }
        // Needs allParkings[0]; an empty array throws here.
        currentParkingspot = allParkings[0].gameObject;
        if (GameConstants.constants != null)
        {
            GameConstants.constants.currentScene = GameConstants.Scenes.LEVEL_SELECT;
        }
    }

    // Use this for initialization
    private void Start()
    {
        // The spawn code below and SwitchCar both dereference carsContainer, so an
        // AllCarsContainer must be present.
        carsContainer = FindObjectOfType<AllCarsContainer>();
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
        {
            GAHelper.LogEvent("Chapter 1 Start Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
        {
            GAHelper.LogEvent("Chapter 2 Start Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
        }
        // Challenge levels take their time budget and minimum speed from shared constants. Level
        // numbers not listed keep their Inspector values.
        if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
        {
            if (thisLevelNumber == 2)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_2;
            }
            if (thisLevelNumber == 5)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_5;
            }
            if (thisLevelNumber == 8)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_8;
            }
            if (thisLevelNumber == 12)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_12;
            }
            if (thisLevelNumber == 15)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_15;
            }
            if (thisLevelNumber == 18)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_18;
            }
            if (thisLevelNumber == 22)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_22;
            }
            if (thisLevelNumber == 24)
            {
                maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_24;
            }

            if (thisLevelNumber == 4)
            {
                minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_4;
            }
            if (thisLevelNumber == 9)
            {
                minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_9;
            }
            if (thisLevelNumber == 14)
            {
                minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_14;
            }
            if (thisLevelNumber == 19)
            {
                minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_19;
            }
            if (thisLevelNumber == 23)
            {
                minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_23;
            }
        }
        // Loads the StarSpawn scene on top of this one rather than replacing it.
        if (isFreeMode)
        {
            Application.LoadLevelAdditive("StarSpawn");
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
        {
            // The camera is started here only when no LoadingScene object is present.
            if (FindObjectOfType<LoadingScene>() == null)
            {
                Camera.main.GetComponent<CarCameras>().StartCam();
            }
            // Once the tutorial is finished, any InGameHUD already present is destroyed before a
            // new HUD scene is added on top.
            if (FindObjectOfType<InGameHUD>() != null && PlayerPrefsX.GetBool("tutorialCompleted", false))
            {
                Destroy(FindObjectOfType<InGameHUD>().gameObject);
            }
            Application.LoadLevelAdditive("HUD");
        }
        // Spawns the saved car from Resources/CarsPrefab/<CurrentCar> at the pose of the
        // container's first car. PlayerPrefs.GetString returns an empty string for a missing key,
        // so on first play the default name is written first.
        if (!multiParkingLevel)
        {
            carNumber = PlayerPrefs.GetInt("Car", 0);
            if (PlayerPrefs.GetString("CurrentCar") == null || PlayerPrefs.GetString("CurrentCar") == string.Empty)
            {
                PlayerPrefs.SetString("CurrentCar", "Nissan_370z");
            }
            GameObject car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("CarsPrefab/" + PlayerPrefs.GetString("CurrentCar")), carsContainer.allCars[0].transform.position, carsContainer.allCars[0].transform.rotation);
            car.transform.parent = carsContainer.gameObject.transform;
            // Lifts the new car 0.55 units above the slot's position.
            car.transform.position = new Vector3(car.transform.position.x, car.transform.position.y + 0.55f, car.transform.position.z);
            car.SetActive(true);
            myCar = car.GetComponent<VehicleControl>();
            myCarRigidbody = myCar.GetComponent<Rigidbody>();
        }
        // The chosen car's health becomes the damage budget. Without a car, maxDamage keeps the 4
        // set in Awake.
        if (myCar != null)
        {
            maxDamage = myCar.GetComponent<Cars>().health;
        }
        // The rain follows the car, which exists only from here on.
        if (isRaining && myCar != null)
        {
            GameObject.Find("Rain").transform.parent = myCar.transform;
        }
        print("Max damage " + maxDamage);

        // Moves the traffic container into a newly created runtime scene named traffic.
        GameObject trafficCars = GameObject.Find("TrafficCarsContainer");
        if (trafficCars != null)
        {
            Scene scene = SceneManager.CreateScene("traffic");
            SceneManager.MoveGameObjectToScene(trafficCars, scene);
        }
        print(maxDamage + " health");
        comboPurchased = GameConstants.ComboPurchased;
        // currentDamage is reset only after maxDamage is final, so both start equal.
        currentDamage = maxDamage;
        levelEnd = false;
        if (isFirstLevel)
        {
            Time.timeScale = 1f;
        }
        else
        {
            Time.timeScale = 1f;
        }
        // The guide arrow hovers 5 units above the first spot.
        if (arrow != null)
        {
            arrow.position = new Vector3(allParkings[0].transform.position.x, allParkings[0].transform.position.y + 5f, allParkings[0].transform.position.z);
        }
        GAHelper.LogEvent("Start Screen", "Tapped");
        // Persists a running count of level starts; a missing key starts it at 0.
        int playCount = PlayerPrefs.GetInt("playcount", 0);
        PlayerPrefs.SetInt("playcount", playCount + 1);

        Dictionary<string, string> startProperties = new Dictionary<string, string>();
        currentCarNumber = PlayerPrefs.GetInt("Car");
        if (myCar != null)
        {
            startProperties.Add("Vehicle ", myCar.GetComponent<Cars>().carName);
        }
        // If a Pause scene is still loaded, it is removed and normal time speed is restored.
        if (GetLoadedSceneByName("Pause"))
        {
            SceneManager.UnloadScene("Pause");
            Time.timeScale = 1f;
        }
        starsCount = 0;
        gotHitwithAi = false;
        // Background music is enabled two seconds after Start, through StartAudio.
        base.Invoke("StartAudio", 2f);
        if (UIManager.ui != null)
        {
            steer = UIManager.ui.steering;
        }
        currentParkingspot = allParkings[0].gameObject;
        if (isAccuracyTest)
        {
            currentDamage = 1;
        }

        #region GAME_WIN_LOSE_CONDITION_MANAGE
        // Resets the per-run damage counters. GAMELOSE later joins them into the loss reason as
        // "signal+city".
        GameConstants.citydamage = 0;
        GameConstants.signaldemage = 0;
        GameConstants.gameplayCount++;
        #endregion
        // The map is found by name and hidden at level start; the reference is kept so it can be
        // shown later.
        if (GameObject.Find("Map") != null)
        {
            map = GameObject.Find("Map");
            map.SetActive(false);
        }

        #region GAME_WIN_LOSE_CONDITION_MANAGE
        // currentStarCount starts at 0, and GAMEWIN keeps that value when currentDamage is not
        // positive.
        RALVENIXGameConstants.GamePlayCounter++;
        RALVENIXGameConstants.currentStarCount = 0;
        #endregion
    }

    /// <summary>
    /// Invoked once from Start. CancelInvoke clears any other pending StartAudio call before the
    /// AudioSource is enabled.
    /// </summary>
    private void StartAudio()
    {
        base.CancelInvoke("StartAudio");
        base.GetComponent<AudioSource>().enabled = true;
    }

    // Update is called once per frame
    private void Update()
    {
        // Each case is a whole frame's work for that state. GAMEWIN and GAMELOSE leave their state
        // in the same frame, so their side effects, such as coins and unlocks, happen once.
        switch (currentGameState)
        {
            case (AllGameStates.WAITING):
                {
                    // Any touch or left click leaves WAITING.
                    if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
                    {
                        currentGameState = AllGameStates.INGAME;
                    }
                    break;
                }
            case (AllGameStates.INGAME):
                {
                    // Escape pauses only while UIManager.IsEscapePause is false, and then sets the
                    // flag, so further presses do not call _Pause again while it stays set.
                    if (Input.GetKeyDown(KeyCode.Escape) && !UIManager.IsEscapePause)
                    {
                        if (UIManager.ui != null)
                        {
                            UIManager.ui._Pause();
                            UIManager.IsEscapePause = true;
                        }
                    }
                    // Tilt steering uses the sideways component of the device acceleration, scaled
                    // by tiltSensitivity. For example, a tilt x of 0.3 with a sensitivity of 2
                    // steers with 0.6.
                    if (currentDrive == allDrives.ACCELEROMETER)
                    {
                        if (myCar != null)
                        {
                            myCar.CarSteer(Input.acceleration.x * GameConstants.tiltSensitivity);
                        }
                    }
                    else
                    {
                        // The Steering component is fetched lazily from the UI wheel the first
                        // time it is missing.
                        if (steer == null && UIManager.ui != null)
                        {
                            steer = UIManager.ui.steeringWheel.GetComponent<Steering>();
                        }
                        if (myCar != null && steer != null)
                        {
                            myCar.CarSteer(steer.GetAngle());
                        }
                    }
                    // Drag is forced to zero every INGAME frame. The revive code raises it to 250
                    // to stop the car, and this undoes that as soon as play is back in INGAME.
                    if (myCarRigidbody != null)
                    {
                        myCarRigidbody.drag = 0;
                        myCarRigidbody.angularDrag = 0;
                    }
                    // In the macOS editor only, Left Shift forces a win through the same steps
                    // Parked uses.
                    if (Application.platform == RuntimePlatform.OSXEditor)
                    {
                        if (Input.GetKeyDown(KeyCode.LeftShift))
                        {
                            UIManager.ui.HideGoodText();
                            GameData.levelWon = true;
                            currentGameState = AllGameStates.GAMEWIN;
                            levelEnd = true;
                        }
                    }
                    if (UIManager.ui != null && myCar != null)
                    {
                        // The car's speed is converted to a 16-bit integer for the HUD readout.
                        UIManager.ui.UpdateSpeed(Convert.ToInt16(myCar.speed));
                    }
                    // With a plain timer, the budget counts down from level load. For example, a
                    // budget of 120 s, 45 s since load and timeToStartGame of 3 leave 78.
                    if (hasTimer && !isTimetrial)
                    {
                        timeRemaining = (maxTimeInSeconds - (int)Time.timeSinceLevelLoad) + timeToStartGame;
                    }
                    else
                    {
                        // Time trials and levels without hasTimer use settimer's own clock
                        // instead.
                        settimer();
                    }
                    if (UIManager.ui != null && isTimetrial)
                    {
                        UIManager.ui.timer.text = timeRemaining.ToString();
                    }
                    // A time trial that runs out is offered a revive only when the device is
                    // online, no revive has been shown yet, and a rewarded video is ready.
                    if (timeRemaining <= 0 && isTimetrial && Application.internetReachability != NetworkReachability.NotReachable && !revived && Supersonic.Agent.isRewardedVideoAvailable())
                    {
                        print("should show revive screen");
                        Time.timeScale = 1f;
                        revived = true;
                        // Stops the car dead: velocities are zeroed, drag is set very high and
                        // both pedals are released so input cannot move it while the panel is up.
                        if (myCarRigidbody != null)
                        {
                            myCarRigidbody.velocity = Vector3.zero;
                            myCarRigidbody.angularVelocity = Vector3.zero;
                            myCarRigidbody.drag = 250f;
                            myCarRigidbody.angularDrag = 200f;
                            UIManager.ui.Accelerator(0f);
                            UIManager.ui.Brake(0f);
                        }
                        // Starts the three-second REVIVE window.
                        reviveStartTimer = Time.timeSinceLevelLoad;
                        UIManager.ui.ShowRevivePanel(true);
                        currentGameState = AllGameStates.REVIVE;
                        UIManager.ui.HideNotificationPanel();
                    }
                    break;
                }
            case (AllGameStates.GAMELOSE):
                {
                    // Runs for one frame. It either offers a revive (state REVIVE) or completes
                    // the loss and loads GameOver (state OTHER).
                    oldCoinsBalance = ScoreManager.GetCoinBalance();
                    print("Current Damage ------------------------------------ " + currentDamage);
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        GAHelper.LogEvent("Chapter 1 Lose Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    }
                    else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                    {
                        GAHelper.LogEvent("Chapter 2 Lose Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    }
                    if (UIManager.ui.map != null)
                    {
                        UIManager.ui.map.SetActive(false);
                    }
                    // In the macOS editor, the revive panel is shown without the network or video
                    // checks.
                    if (Application.platform == RuntimePlatform.OSXEditor)
                    {
                        print("should show revive screen");
                        Time.timeScale = 1f;
                        revived = true;
                        if (myCarRigidbody != null)
                        {
                            myCarRigidbody.velocity = Vector3.zero;
                            myCarRigidbody.angularVelocity = Vector3.zero;
                            myCarRigidbody.drag = 250f;
                            myCarRigidbody.angularDrag = 200f;
                            UIManager.ui.Accelerator(0f);
                            UIManager.ui.Brake(0f);
                        }
                        reviveStartTimer = Time.timeSinceLevelLoad;
                        UIManager.ui.ShowRevivePanel(true);
                        currentGameState = AllGameStates.REVIVE;
                        UIManager.ui.HideNotificationPanel();
                    }
                    else
                    {
                        // Free-drive losses send end events with the coin balance and a duration
                        // bucket from GetDuration, only for the two named scenes.
                        if (isFreeMode)
                        {
                            Dictionary<string, string> collectedStarsProperties = new Dictionary<string, string>();
                            collectedStarsProperties.Add("stars collected ", GetCollectedStarsRange(GameConstants.collectedStars));

                            Dictionary<string, string> totalStarsProperties = new Dictionary<string, string>();
                            totalStarsProperties.Add("Total Stars - Levels", GetCollectedStarsRange(starCollectedInFreeDrive));

                            if (SceneManager.GetActiveScene().name == "roadsigns")
                            {
                                GAHelper.LogEvent("FD 1 - End", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                                GAHelper.LogEvent("FD 1 - End", "Duration", GetDuration().ToString(), 1);
                            }
                            else if (SceneManager.GetActiveScene().name == "roadsigns_dusk")
                            {
                                GAHelper.LogEvent("FD 2 - End", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                                GAHelper.LogEvent("FD 2 - End", "Duration", GetDuration().ToString(), 1);
                            }
                        }
                        // After a revive is shown, REVIVE returns here three seconds later with
                        // revived set. This branch is then skipped and the loss completes.
                        if (Application.internetReachability != NetworkReachability.NotReachable && !revived && Supersonic.Agent.isRewardedVideoAvailable())
                        {
                            print("should show revive screen");
                            Time.timeScale = 1f;
                            revived = true;
                            if (myCarRigidbody != null)
                            {
                                myCarRigidbody.velocity = Vector3.zero;
                                myCarRigidbody.angularVelocity = Vector3.zero;
                                myCarRigidbody.drag = 250f;
                                myCarRigidbody.angularDrag = 200f;
                                UIManager.ui.Accelerator(0f);
                                UIManager.ui.Brake(0f);
                            }
                            reviveStartTimer = Time.timeSinceLevelLoad;
                            UIManager.ui.ShowRevivePanel(true);
                            currentGameState = AllGameStates.REVIVE;
                            UIManager.ui.HideNotificationPanel();
                        }
                        else
                        {
                            UIManager.ui.ShowRevivePanel(false);
                            if (isFreeMode)
                            {
                                Dictionary<string, string> freeDriveEndProperties = new Dictionary<string, string>();
                                freeDriveEndProperties.Add("Properties", Convert.ToInt32(Time.timeSinceLevelLoad).ToString());
                                freeDriveEndProperties.Add("Total Stars - Levels", GetCollectedStarsRange(starCollectedInFreeDrive));
                            }
                            // levelEnd is raised and the car's audio is silenced before the scene
                            // change; myCar must exist here.
                            levelEnd = true;
                            myCar.GetComponent<AudioSource>().enabled = false;
                            UIManager.ui.HideOnScreenUI();
                            UIManager.ui.HideNotificationPanel();
                            RALVENIXGameConstants.Level_win_lose = false;
                            UIManager.ui.UpdateStars(0);
                            if (GameObject.Find("Rate us Button") != null)
                            {
                                GameObject.Find("Rate us Button").SetActive(false);
                            }
                            // Bumps the profile's loss counter and records the distance the car
                            // drove.
                            Profile.LoseCount += 1;
                            myCar.UpdateDistance();
                            Dictionary<string, string> lossProperties = new Dictionary<string, string>();
                            lossProperties.Add("Vehicle ", FindObjectOfType<Cars>().carName.ToString());
                            if (currentDamage == 2)
                            {
                                lossProperties.Add("Trainer pop up", "Be Careful(1st Crash)");
                            }
                            else if (currentDamage == 1)
                            {
                                lossProperties.Add("Trainer pop up", "Warning (2nd Crash)");
                            }
                            else if (currentDamage == 0)
                            {
                                lossProperties.Add("Trainer pop up", "(3rd Crash)");
                            }
                            if (GameConstants.constants.currentMode == GameConstants.Modes.City_test || GameConstants.constants.currentMode == GameConstants.Modes.Snow || GameConstants.constants.currentMode == GameConstants.Modes.Rain || isFreeMode || GameConstants.constants.currentMode == GameConstants.Modes.Road_Signs)
                            {
                                lossProperties.Add("Reason to lose ", GameConstants.signaldemage.ToString() + "+" + GameConstants.citydamage.ToString());
                            }
                            else if (timeRemaining <= 0 && hasTimer)
                            {
                                lossProperties.Add("Reason to lose ", "Out of time");
                            }
                            else
                            {
                                lossProperties.Add("Reason to lose ", "Damage");
                            }
                            if (GameConstants.camCounter == 1)
                            {
                                lossProperties.Add("Camera view ", "Dash view");
                            }
                            else if (GameConstants.camCounter == 2)
                            {
                                lossProperties.Add("Camera view ", "Bonnet view");
                            }
                            else if (GameConstants.camCounter == 3)
                            {
                                lossProperties.Add("Camera view ", "Third person view");
                            }
                            else if (GameConstants.camCounter == 4)
                            {
                                lossProperties.Add("Camera view ", "Reverse view");
                            }
                            else if (GameConstants.camCounter == 0)
                            {
                                lossProperties.Add("Camera view ", "Third person view");
                            }
                            // Setting OTHER before LoadScene keeps this case from running again in
                            // the frame before the scene switch. In single mode, LoadScene
                            // replaces all loaded scenes.
                            currentGameState = AllGameStates.OTHER;
                            RALVENIXGameConstants.Level_win_lose = false;
                            SceneManager.LoadScene("GameOver");
                            break;
                        }
                    }
                    break;
                }
            case (AllGameStates.GAMEWIN):
                {
                    // Runs for one frame. It awards achievements, stars and coins, unlocks the
                    // next level, saves prefs, then loads GameOver with the state set to OTHER.
                    if (UIManager.ui.map != null)
                    {
                        UIManager.ui.map.SetActive(false);
                    }
                    oldCoinsBalance = ScoreManager.GetCoinBalance();
                    // City-driving achievements fire on winning levels 4, 25, 50 and 75; the
                    // challenge achievement fires on level 25.
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        if (thisLevelNumber == 4)
                        {
                            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Starter_Moves);
                        }
                        if (thisLevelNumber == 25)
                        {
                            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Parking_Champ);
                        }
                        if (thisLevelNumber == 50)
                        {
                            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Precision_Parker);
                        }
                        if (thisLevelNumber == 75)
                        {
                            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_City_Star);
                        }
                    }
                    else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                    {
                        if (thisLevelNumber == 25)
                        {
                            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Perfect_Challenger);
                        }
                    }
                    RALVENIXGameConstants.Level_win_lose = true;
                    RALVENIXGameConstants.gameOverByPedestrian = false;
                    Debug.Log("currentDamage " + currentDamage);
                    Debug.Log("coin Balance: " + ScoreManager.GetCoinBalance());
                    // Stars come from the damage left: above 2 gives 3, exactly 2 gives 2, exactly
                    // 1 gives 1. Any other value leaves the 0 set in Start.
                    if (currentDamage > 2)
                    {
                        RALVENIXGameConstants.currentStarCount = 3;
                    }
                    else if (currentDamage == 2)
                    {
                        RALVENIXGameConstants.currentStarCount = 2;
                    }
                    else if (currentDamage == 1)
                    {
                        RALVENIXGameConstants.currentStarCount = 1;
                    }
                    // oldStarCount is the best star count stored before this run. It is only read in
                    // city driving; in challenge mode it stays 0.
                    int oldStarCount = 0;
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        oldStarCount = PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_LEVELSTARS + "Level_1_" + gameManager.thisLevelNumber, 0);
                    }
                    Debug.Log("oldStarCount: " + oldStarCount);
                    Debug.Log("currentStarCount " + RALVENIXGameConstants.currentStarCount);
                    // City driving pays star rewards only for stars above the previous best, plus
                    // a bonus of one bonusRewards entry per star earned in this run, on every win.
                    // For example, on level 4 with old best 1 and three stars now, it pays
                    // star2[3] + star3[3] + 3 * bonus[3]; with entries 20, 30 and 5 that is 20 +
                    // 30 + 15 = 65, split into 50 rewarded and 15 bonus.
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        int coinsEarned = 0;
                        int[] star1Rewards = PlayerPrefsX.GetIntArray("city_driving_star_1");
                        int[] star2Rewards = PlayerPrefsX.GetIntArray("city_driving_star_2");
                        int[] star3Rewards = PlayerPrefsX.GetIntArray("city_driving_star_3");
                        int[] bonusRewards = PlayerPrefsX.GetIntArray("city_driving_bonus");
                        // Three-star run. If the old best was already 3, isLevelRewarded is false
                        // and only the bonus is paid.
                        if (currentDamage > 2)
                        {
                            if (oldStarCount == 3)
                            {
                                RALVENIXGameConstants.isLevelRewarded = false;
                                coinsEarned = 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = coinsEarned;
                                RALVENIXGameConstants.rewardedCoinsEarned = 0;
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 2)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star3Rewards[gameManager.thisLevelNumber - 1] + 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star3Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 1)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star2Rewards[gameManager.thisLevelNumber - 1] + star3Rewards[gameManager.thisLevelNumber - 1] + 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star2Rewards[gameManager.thisLevelNumber - 1] + star3Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 0)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star1Rewards[gameManager.thisLevelNumber - 1] + star2Rewards[gameManager.thisLevelNumber - 1] + star3Rewards[gameManager.thisLevelNumber - 1] + 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = 3 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star1Rewards[gameManager.thisLevelNumber - 1] + star2Rewards[gameManager.thisLevelNumber - 1] + star3Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                        }
                        else if (currentDamage == 2)
                        {
                            // Two-star run. An old best of 2 or more pays just twice the bonus.
                            if (oldStarCount >= 2)
                            {
                                RALVENIXGameConstants.isLevelRewarded = false;
                                coinsEarned = 2 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = coinsEarned;
                                RALVENIXGameConstants.rewardedCoinsEarned = 0;
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 1)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star2Rewards[gameManager.thisLevelNumber - 1] + 2 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = 2 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star2Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 0)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star2Rewards[gameManager.thisLevelNumber - 1] + star1Rewards[gameManager.thisLevelNumber - 1] + 2 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = 2 * bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star2Rewards[gameManager.thisLevelNumber - 1] + star1Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                        }
                        else if (currentDamage == 1)
                        {
                            // One-star run. Any previous star pays only the single bonus.
                            if (oldStarCount >= 1)
                            {
                                RALVENIXGameConstants.isLevelRewarded = false;
                                coinsEarned = bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = coinsEarned;
                                RALVENIXGameConstants.rewardedCoinsEarned = 0;
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                            else if (oldStarCount == 0)
                            {
                                RALVENIXGameConstants.isLevelRewarded = true;
                                coinsEarned = star1Rewards[gameManager.thisLevelNumber - 1] + bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.bonusCoinsEarned = bonusRewards[gameManager.thisLevelNumber - 1];
                                RALVENIXGameConstants.rewardedCoinsEarned = star1Rewards[gameManager.thisLevelNumber - 1];
                                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                                RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                            }
                        }
                        // The best star count is saved only when this run matches or beats it, so
                        // a worse replay keeps the old record.
                        if (RALVENIXGameConstants.currentStarCount >= oldStarCount)
                        {
                            P31Prefs.setInt(RALVENIXGameConstants.KEY_LEVELSTARS + "Level_1_" + gameManager.thisLevelNumber, RALVENIXGameConstants.currentStarCount);
                        }
                    }
                    else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                    {
                        // Challenge levels pay the level reward plus the bonus on the first win,
                        // and only the bonus on later wins.
                        int coinsEarned = 0;
                        int[] levelRewards = PlayerPrefsX.GetIntArray("challenge_level_reward");
                        int[] bonusRewards = PlayerPrefsX.GetIntArray("challenge_bonus_reward");
                        // A stored 0 takes the first-win path, which then writes 1, so the level
                        // reward is paid once per level.
                        if (P31Prefs.getInt("ischallengerewardedlevel_" + gameManager.thisLevelNumber) == 0)
                        {
                            P31Prefs.setInt("ischallengerewardedlevel_" + gameManager.thisLevelNumber, 1);
                            RALVENIXGameConstants.isChallengeRewarded = true;
                            coinsEarned = levelRewards[gameManager.thisLevelNumber - 1] + bonusRewards[gameManager.thisLevelNumber - 1];
                            RALVENIXGameConstants.bonusCoinsEarned = bonusRewards[gameManager.thisLevelNumber - 1];
                            RALVENIXGameConstants.rewardedCoinsEarned = levelRewards[gameManager.thisLevelNumber - 1];
                            Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                            Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                        }
                        else
                        {
                            RALVENIXGameConstants.isChallengeRewarded = false;
                            coinsEarned = bonusRewards[gameManager.thisLevelNumber - 1];
                            RALVENIXGameConstants.bonusCoinsEarned = coinsEarned;
                            RALVENIXGameConstants.rewardedCoinsEarned = 0;
                            Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                            Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                        }
                        // Marks the challenge level as completed, whichever path paid out.
                        P31Prefs.setInt(RALVENIXGameConstants.KEY_LEVELCHECK + "Level_2_" + gameManager.thisLevelNumber, 1);
                        P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + coinsEarned);
                        RALVENIXGameConstants.TotalCreditsEarned += coinsEarned;
                    }
                    UIManager.ui.bGameWon = true;
                    // Unlocks the next level in the current chapter and records it as the
                    // chapter's progress string.
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        PlayerPrefs.SetString("ChapterLevelStatus", "city_driving_" + gameManager.nextLevelNumber);
                        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_1_" + gameManager.nextLevelNumber, 1);
                    }
                    else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                    {
                        PlayerPrefs.SetString("ChapterLevelStatus", "challenge_" + gameManager.nextLevelNumber);
                        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_2_" + gameManager.nextLevelNumber, 1);
                    }
                    Debug.Log("coin Balance: " + ScoreManager.GetCoinBalance());
                    Debug.Log("game win " + PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_1_" + gameManager.nextLevelNumber));
                    // The coin achievements are checked against the post-reward balance, at 10000,
                    // 20000 and 50000 coins.
                    if (ScoreManager.GetCoinBalance() >= 10000)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Open_The_Vault);
                    }
                    if (ScoreManager.GetCoinBalance() >= 20000)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Coin_Hero);
                    }
                    if (ScoreManager.GetCoinBalance() >= 50000)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Gold_Master);
                    }
                    // Flushes PlayerPrefs, including the progress and unlock keys set just above.
                    SaveUnlockedCars();
                    UIManager.ui.HideNotificationPanel();
                    Dictionary<string, string> winProperties = new Dictionary<string, string>();
                    winProperties.Add("Vehicle ", FindObjectOfType<Cars>().carName.ToString());
                    if (GameConstants.camCounter == 1)
                    {
                        winProperties.Add("Camera view ", "Dash view");
                    }
                    else if (GameConstants.camCounter == 2)
                    {
                        winProperties.Add("Camera view ", "Bonnet view");
                    }
                    else if (GameConstants.camCounter == 3 && Camera.main.GetComponent<CarCameras>().isBackCam)
                    {
                        winProperties.Add("Camera view ", "Third person view");
                    }
                    else if (GameConstants.camCounter == 4 && !Camera.main.GetComponent<CarCameras>().isBackCam)
                    {
                        winProperties.Add("Camera view ", "Reverse view");
                    }
                    else if (GameConstants.camCounter == 0 && Camera.main.GetComponent<CarCameras>().isBackCam)
                    {
                        winProperties.Add("Camera view ", "Third person view");
                    }
                    else if (GameConstants.camCounter == 0 && !Camera.main.GetComponent<CarCameras>().isBackCam)
                    {
                        winProperties.Add("Camera view ", "Reverse view");
                    }

                    UIManager.ui.HideOnScreenUI();
                    Profile.WinCount += 1;
                    // Records the distance driven and writes the profile's values before leaving
                    // the level.
                    myCar.UpdateDistance();
                    Profile.profile.LogAllValues();
                    int level = thisLevelNumber;
                    if (RALVENIXGameConstants.gameModePF == GameModePF.CITYDRIVING)
                    {
                        GAHelper.LogEvent("Chapter 1 Win Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    }
                    else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
                    {
                        GAHelper.LogEvent("Chapter 2 Win Level " + thisLevelNumber, "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    }
                    // OTHER is set before the scene change so the reward code cannot run a second
                    // time.
                    currentGameState = AllGameStates.OTHER;
                    RALVENIXGameConstants.Level_win_lose = true;
                    Application.LoadLevel("GameOver");
                    break;
                }
            // Holds the car while the revive panel is up. After reviveStartTimer + 3 s it falls
            // back to GAMELOSE, which, with revived set, completes the loss.
            case (AllGameStates.REVIVE):
                {
                    Time.timeScale = 1f;
                    if (ignoredRule)
                    {
                        LevelEnd endOutput = FindObjectOfType<LevelEnd>();
                        if (GameConstants.constants.currentMode == GameConstants.Modes.Road_Signs && endOutput != null)
                        {
                            // The lose screen must have at least four children: it writes texts at
                            // child 0 (title), 1 (cleared) and 3 (reason, scaled to 0.8).
                            endOutput.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "RETRY!";
                            endOutput.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "FOLLOW THE RULES!";
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                        }
                        else if (endOutput != null)
                        {
                            endOutput.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                            endOutput.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "CRASHED!";
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "TOO MANY ACCIDENTS!";
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                        }
                    }
                    else
                    {
                        LevelEnd endOutput = FindObjectOfType<LevelEnd>();
                        if (endOutput != null)
                        {
                            endOutput.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                            endOutput.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "CRASHED!";
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "TOO MANY ACCIDENTS!";
                            endOutput.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                        }
                    }
                    // Raises drag by 100 per second of frame time while it is below 250; for
                    // example, from 0 it takes 2.5 s to reach the cap.
                    if (myCarRigidbody.drag < 250f)
                    {
                        myCarRigidbody.drag += Time.deltaTime * 100f;
                        myCarRigidbody.angularDrag += Time.deltaTime * 100f;
                    }
                    Time.timeScale = 1f;
                    // Three seconds of level time after the panel opened, the loss resumes.
                    if (Time.timeSinceLevelLoad > reviveStartTimer + 3f)
                    {
                        currentGameState = AllGameStates.GAMELOSE;
                    }
                    break;
                }
            // Final state after a win or loss. While drag is below 250, it keeps easing the car to
            // a stop and keeps the lose-screen texts set; once drag reaches 250 it does nothing.
            case (AllGameStates.OTHER):
                {
                    if (myCarRigidbody.drag < 250f)
                    {
                        // On Android phones, the Yoyo element is moved to x = -615, keeping its
                        // current y.
                        if (GameConstants.isAndroidPhone)
                        {
                            UIManager.ui.Yoyo.GetComponent<RectTransform>().anchoredPosition = new Vector2(-615f, UIManager.ui.Yoyo.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                        if (ignoredRule)
                        {
                            // A LevelEnd must exist in the loaded scenes here; the result is used
                            // without a null check.
                            LevelEnd endOutput2 = FindObjectOfType<LevelEnd>();
                            if (GameConstants.constants.currentMode == GameConstants.Modes.Road_Signs)
                            {
                                endOutput2.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "RETRY!";
                                endOutput2.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "FOLLOW THE RULES!";
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                            }
                            else
                            {
                                endOutput2.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                                endOutput2.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "CRASHED!";
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "TOO MANY ACCIDENTS!";
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                            }
                        }
                        else
                        {
                            LevelEnd endOutput2 = FindObjectOfType<LevelEnd>();
                            // The lose text is rewritten only while the feedback panel is hidden.
                            if (!UIManager.ui.feedBackPanel.activeSelf)
                            {
                                endOutput2.loseScreen.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                                endOutput2.loseScreen.transform.GetChild(0).GetComponent<Text>().text = "CRASHED!";
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().text = "TOO MANY ACCIDENTS!";
                                endOutput2.loseScreen.transform.GetChild(3).GetComponent<Text>().rectTransform.localScale = new Vector2(0.8f, 0.8f);
                            }
                        }
                        myCarRigidbody.drag += Time.deltaTime * 100f;
                        myCarRigidbody.angularDrag += Time.deltaTime * 100f;
                        break;
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Increments the persisted achievementcount and returns the new value as a one-entry
    /// dictionary. A missing key reads as 0, so the first call returns "1".
    /// </summary>
    public Dictionary<string, string> achievementcount()
    {
        int count = PlayerPrefs.GetInt("achievementcount");
        PlayerPrefs.SetInt("achievementcount", count + 1);
        Dictionary<string, string> properties = new Dictionary<string, string>();
        properties.Add("Properties:", PlayerPrefs.GetInt("achievementcount").ToString());
        return properties;
    }

    /// <summary>
    /// Unity calls this on both pause and resume. Either way the accelerator is released, so the
    /// car does not keep driving on return.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (UIManager.ui != null)
        {
            UIManager.ui.Accelerator(0f);
        }
    }

    /// <summary>
    /// Maps a star count to an analytics bucket; for example, 12 gives "10 - 15" and 41 gives
    /// "40+". A negative count matches no range and also yields "40+".
    /// </summary>
    private string GetCollectedStarsRange(int tempCollectedStars)
    {
        if (tempCollectedStars == 0)
        {
            return "0";
        }
        if (tempCollectedStars >= 1 && tempCollectedStars <= 3)
        {
            return "1 - 3";
        }
        if (tempCollectedStars >= 4 && tempCollectedStars <= 6)
        {
            return "4 - 6";
        }
        if (tempCollectedStars >= 7 && tempCollectedStars <= 9)
        {
            return "7 - 9";
        }
        if (tempCollectedStars >= 10 && tempCollectedStars <= 15)
        {
            return "10 - 15";
        }
        if (tempCollectedStars >= 16 && tempCollectedStars <= 20)
        {
            return "16 - 20";
        }
        if (tempCollectedStars >= 21 && tempCollectedStars <= 25)
        {
            return "21 - 25";
        }
        if (tempCollectedStars >= 26 && tempCollectedStars <= 30)
        {
            return "26 - 30";
        }
        if (tempCollectedStars >= 31 && tempCollectedStars <= 35)
        {
            return "31 - 35";
        }
        if (tempCollectedStars >= 36 && tempCollectedStars <= 40)
        {
            return "36 - 40";
        }
        return "40+";
    }

    private int totalstarsachieved()
    {
        return 0;
    }

    /// <summary>
    /// Called when the car reaches spot parkingNumber, which must be a valid index into
    /// allParkings. Spots complete strictly in order: a spot is disabled only if it is the first or
    /// the one before it is already disabled. For example, with three spots, reaching spot 1 first
    /// does nothing; after spot 0, spot 1 becomes current, and finishing spot 2 leaves none
    /// enabled, which wins the level. Only INGAME calls have any effect.
    /// </summary>
    public void Parked(int parkingNumber, string message, bool isCheckpoint)
    {
        currentParkingNumber = parkingNumber;
        // The Compass is looked up once and cached for later calls.
        if (tempCompass == null)
        {
            tempCompass = FindObjectOfType<Compass>();
        }
        bool allParked = true;
        if (currentGameState == AllGameStates.INGAME)
        {
            // A normal spot counts only when the car is almost still, with speed below 0.2.
            // Checkpoints take the branch below and skip the speed check.
            if (myCarRigidbody.velocity.magnitude < 0.2f && !isCheckpoint)
            {
                // The first spot can always complete; any later one needs its predecessor
                // disabled.
                if (parkingNumber == 0)
                {
                    allParkings[parkingNumber].enabled = false;
                    UIManager.ui.ShowGoodText();
                }
                else if (!allParkings[parkingNumber - 1].enabled)
                {
                    allParkings[parkingNumber].enabled = false;
                    UIManager.ui.ShowGoodText();
                }
                // The message is shown whenever one is given, even if the spot did not complete.
                if (message != string.Empty)
                {
                    UIManager.ui.ShowNotificationPanel(message, true);
                }
                // Advances only when this spot has just finished and the next one is still
                // pending. For the last spot, parkingNumber < Length - 1 fails, so nothing
                // advances.
                if (parkingNumber < allParkings.Length - 1 && !allParkings[parkingNumber].enabled && allParkings[parkingNumber + 1].enabled)
                {
                    if (arrow != null)
                    {
                        arrow.position = new Vector3(allParkings[parkingNumber + 1].transform.position.x, allParkings[parkingNumber + 1].transform.position.y + 5f, allParkings[parkingNumber + 1].transform.position.z);
                    }
                    allParkings[parkingNumber + 1].gameObject.SetActive(true);
                    currentParkingspot = allParkings[parkingNumber + 1].gameObject;
                    // Disabling and re-enabling the Compass runs its OnDisable and OnEnable
                    // callbacks again.
                    if (tempCompass != null)
                    {
                        tempCompass.enabled = false;
                        tempCompass.enabled = true;
                    }
                    // TimeTrail receives the index of the next spot.
                    if (multiParkingLevel)
                    {
                        FindObjectOfType<TimeTrail>().carchanging(currentParkingNumber + 1);
                    }
                    // For spots flagged showReversePointer, the pointer aims at the spot's compass
                    // reference, or at the spot itself when none is set.
                    temp_ref_obj = allParkings[parkingNumber + 1].GetComponent<MainParker>().refrence_for_compass;
                    if (allParkings[parkingNumber + 1].GetComponent<MainParker>().showReversePointer)
                    {
                        if (temp_ref_obj != null)
                        {
                            _displayPointer(temp_ref_obj.transform);
                        }
                        else
                        {
                            Debug.Log("No tranform object has been found for compass");
                            _displayPointer(allParkings[parkingNumber + 1].gameObject.transform);
                        }
                    }
                    // The finished spot's GameObject is deactivated. Its MainParker stays
                    // disabled, which is what the win check below reads.
                    if (parkingNumber != allParkings.Length)
                    {
                        allParkings[parkingNumber].gameObject.SetActive(false);
                    }
                }
            }
            else if (isCheckpoint)
            {
                // Checkpoints complete without the speed check or the good-text popup, notify
                // TimeTrail before the message, and never show the reverse pointer.
                if (tempCompass != null)
                {
                    tempCompass.enabled = false;
                    tempCompass.enabled = true;
                }
                if (parkingNumber == 0)
                {
                    allParkings[parkingNumber].enabled = false;
                }
                else if (!allParkings[parkingNumber - 1].enabled)
                {
                    allParkings[parkingNumber].enabled = false;
                }
                if (multiParkingLevel)
                {
                    FindObjectOfType<TimeTrail>().carchanging(currentParkingNumber + 1);
                }
                if (message != string.Empty)
                {
                    UIManager.ui.ShowNotificationPanel(message, true);
                }
                if (parkingNumber < allParkings.Length - 1 && !allParkings[parkingNumber].enabled && allParkings[parkingNumber + 1].enabled)
                {
                    if (arrow != null)
                    {
                        arrow.position = new Vector3(allParkings[parkingNumber + 1].transform.position.x, allParkings[parkingNumber + 1].transform.position.y + 5f, allParkings[parkingNumber + 1].transform.position.z);
                    }
                    allParkings[parkingNumber + 1].gameObject.SetActive(true);
                    currentParkingspot = allParkings[parkingNumber + 1].gameObject;
                    if (parkingNumber != allParkings.Length)
                    {
                        allParkings[parkingNumber].gameObject.SetActive(false);
                    }
                }
            }
            // The level is won only when every MainParker in allParkings is disabled. One enabled
            // spot keeps allParked false.
            for (int i = 0; i < allParkings.Length; i++)
            {
                if (allParkings[i].enabled)
                {
                    allParked = false;
                }
            }
            if (allParked)
            {
                // A win with nothing left is scored as full health: currentDamage 0 is refilled to
                // maxDamage, which gives three stars when maxDamage is above 2.
                if (currentDamage == 0)
                {
                    currentDamage = maxDamage;
                }
                UIManager.ui.HideGoodText();
                GameData.levelWon = true;
                currentGameState = AllGameStates.GAMEWIN;
                levelEnd = true;
            }
        }
    }

    /// <summary>
    /// timeRemaining is the budget minus whole elapsed seconds. For example, a budget of 120 with
    /// timer at 30.7 gives 90. While timerStarted is false, the value stays fixed.
    /// </summary>
    public void settimer()
    {
        if (timerStarted)
        {
            timer += Time.deltaTime;
        }
        timeRemaining = maxTimeInSeconds - (int)timer;
    }

    /// <summary>
    /// Same as Next.
    /// </summary>
    public void gamecomplete()
    {
        Next();
    }

    /// <summary>
    /// Adds the Loading scene on top of the current scenes.
    /// </summary>
    public void Next()
    {
        Application.LoadLevelAdditive("Loading");
    }

    /// <summary>
    /// Coroutine that waits one second and then adds the scene whose build index is
    /// nextLevelNumber.
    /// </summary>
    private IEnumerator StartLevelDelayed1()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevelAdditive(gameManager.nextLevelNumber);
    }

    /// <summary>
    /// Loss by time. It records the reason, marks the level lost and loads GameOver directly,
    /// bypassing the GAMELOSE case and its revive offer.
    /// </summary>
    public void TimeUp()
    {
        GameData.reasonToLose = "Time Up";
        RALVENIXGameConstants.Level_win_lose = false;
        SceneManager.LoadScene("GameOver");
        levelEnd = true;
    }

    /// <summary>
    /// Sends EnablePointer with the target transform. By default SendMessage logs an error if no
    /// component on the receiver handles it.
    /// </summary>
    public void _displayPointer(Transform obj)
    {
        Debug.Log("it came to display");
        if (!manualSelect)
        {
            pointercompass.SendMessage("EnablePointer", obj);
        }
        else
        {
            carsContainer.allCars[carCounter].SendMessage("EnablePointer", obj);
        }
    }

    /// <summary>
    /// Only flushes PlayerPrefs to storage; it writes no keys of its own.
    /// </summary>
    public void SaveUnlockedCars()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Points myCar and myCarRigidbody at another car, so steering, revive and drag handling act on
    /// it from the next frame.
    /// </summary>
    public void chagecarfortimetrial(GameObject car)
    {
        myCar = car.GetComponent<VehicleControl>();
        myCarRigidbody = car.GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Buckets the time since level load in 30-second steps; for example, 95 s gives "91 - 120".
    /// The checks run in order, so exactly 270 s gives "241 - 270".
    /// </summary>
    private string GetDuration()
    {
        if (Time.timeSinceLevelLoad >= 0f && Time.timeSinceLevelLoad <= 30f)
        {
            return "0 - 30";
        }
        if (Time.timeSinceLevelLoad > 30f && Time.timeSinceLevelLoad <= 60f)
        {
            return "31 - 60";
        }
        if (Time.timeSinceLevelLoad > 60f && Time.timeSinceLevelLoad <= 90f)
        {
            return "61 - 90";
        }
        if (Time.timeSinceLevelLoad > 90f && Time.timeSinceLevelLoad <= 120f)
        {
            return "91 - 120";
        }
        if (Time.timeSinceLevelLoad > 120f && Time.timeSinceLevelLoad <= 150f)
        {
            return "121 - 150";
        }
        if (Time.timeSinceLevelLoad > 150f && Time.timeSinceLevelLoad <= 180f)
        {
            return "151 - 180";
        }
        if (Time.timeSinceLevelLoad > 180f && Time.timeSinceLevelLoad <= 210f)
        {
            return "181 - 210";
        }
        if (Time.timeSinceLevelLoad > 210f && Time.timeSinceLevelLoad <= 240f)
        {
            return "211 - 240";
        }
        if (Time.timeSinceLevelLoad > 240f && Time.timeSinceLevelLoad <= 270f)
        {
            return "241 - 270";
        }
        if (Time.timeSinceLevelLoad >= 270f && Time.timeSinceLevelLoad <= 300f)
        {
            return "270 - 300";
        }
        return "300+";
    }

    /// <summary>
    /// Scans every loaded scene and returns true on the first name match, false if none matches.
    /// </summary>
    public bool GetLoadedSceneByName(string name)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The index must be valid in the TimeTrail cars array. The chosen car is
    /// reparented under the car container and reset to unit scale.
    /// </summary>
    public void SwitchCar(int index)
    {
        // Reuses an existing TimeTrail car instead of instantiating one, and updates myCar and
        // myCarRigidbody so steering and revive act on it.
        carNumber = PlayerPrefs.GetInt("Car", 0);
        GameObject car = FindObjectOfType<TimeTrail>().cars[index];
        car.transform.parent = carsContainer.gameObject.transform;
        car.SetActive(true);
        car.transform.localScale = Vector3.one;
        myCar = car.GetComponent<VehicleControl>();
        myCarRigidbody = myCar.GetComponent<Rigidbody>();
    }
}
