using UnityEngine;
using UnityEngine.UI;

// The one layout every level scene shares (Level_1_<n>, Level_2_<n>, and Level_free as chapter 0):
// the GameManager with its inspector values, two parking spots, the car container, the camera,
// the compass, the start overlay, one object per road-rule script and the world scripts of a level.
public static class LevelLayout
{
	// Challenge levels whose timer GameManager.Start takes from RALVENIXGameConstants.Challenges_Timer_Level_<n>
	// (hasTimer): the first four count down from the load, the last four are time trials of two cars.
	static readonly int[] timedLevels = { 2, 5, 8, 12 };
	static readonly int[] timeTrialLevels = { 15, 18, 22, 24 };
	// Challenge levels whose minimum speed GameManager.Start takes from RALVENIXGameConstants.Minimum_Speed_Level_<n>.
	static readonly int[] minimumSpeedLevels = { 4, 9, 14, 19, 23 };

	// A trigger box called name carrying T.
	public static T Trigger<T>(string name, Transform parent) where T : Component
	{
		T c = Placeholders.Add<T>(name, parent);
		c.gameObject.AddComponent<BoxCollider>();
		return c;
	}

	static GameObject At(string name, Transform parent, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, 0f, z);
		return go;
	}

	// chapter 1 = city driving, 2 = challenge, 0 = free drive.
	public static void Build(int chapter, int number)
	{
		bool challenge = chapter == 2;
		bool timed = challenge && System.Array.IndexOf(timedLevels, number) >= 0;
		bool timeTrial = challenge && System.Array.IndexOf(timeTrialLevels, number) >= 0;
		bool minimumSpeed = challenge && System.Array.IndexOf(minimumSpeedLevels, number) >= 0;

		GameManager manager = Placeholders.Add<GameManager>("GameManager");
		manager.gameObject.AddComponent<AudioSource>().enabled = false;
		manager.thisLevelNumber = number;
		manager.nextLevelNumber = number + 1;
		manager.isFirstLevel = chapter == 1 && number == 1;
		manager.isFreeMode = chapter == 0;
		manager.isChallengeLevel = challenge;
		manager.hasTimer = timed || timeTrial;
		manager.isTimetrial = timeTrial;
		manager.multiParkingLevel = timeTrial;
		manager.isSpeedLimitLevel = minimumSpeed;
		manager.hasInstructor = true;
		manager.CompanionSelect = new GameManager.characterSlect();
		manager.currentDrive = GameManager.allDrives.LEFT_HAND;
		manager.arrow = new GameObject("Arrow").transform;
		manager.map = new GameObject("Map");
		// The rain GameManager hangs on the car.
		manager.isRaining = true;
		new GameObject("Rain");

		// The parking spots in the order they must be cleared; a minimum-speed level first has a checkpoint.
		// Every spot after the first is switched on when the one before it is cleared.
		MainParker spot1 = Spot("Spot1", 4, false, 0f, 60f);
		spot1.message = "Well parked! Now drive to the next spot.";
		MainParker spot2 = Spot("Spot2", 4, false, 30f, 90f);
		spot2.gameObject.SetActive(false);
		// Spot 2 is parked in reverse: the compass turns to its reference point.
		spot2.showReversePointer = true;
		spot2.refrence_for_compass = At("Spot2_Reference", spot2.transform, 30f, 95f);
		if (minimumSpeed) {
			MainParker checkpoint = Spot("Checkpoint1", 1, true, 0f, 30f);
			checkpoint.gameObject.AddComponent<PlayAnim>().isCheckpoint = true;
			spot1.gameObject.SetActive(false);
			manager.allParkings = new MainParker[] { checkpoint, spot1, spot2 };
			manager.NoOfcheckpoints = 1;
		} else {
			manager.allParkings = new MainParker[] { spot1, spot2 };
		}

		AllCarsContainer container = Placeholders.Add<AllCarsContainer>("CarsContainer");
		container.allCars = new GameObject[] { At("SpawnPoint", container.transform, 0f, 0f) };

		Camera camera = Placeholders.Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		CarCameras cameras = camera.gameObject.AddComponent<CarCameras>();
		foreach (string zone in new string[] { "CameraZone_Low", "CameraZone_High" })
			Trigger<Tag>(zone, null).cam = cameras;

		manager.pointercompass = Placeholders.Add<Compass>("Compass").gameObject;

		if (timeTrial) {
			TimeTrail trial = Placeholders.Add<TimeTrail>("TimeTrail");
			trial.cars = new GameObject[] { TrialCar("TrialCar1", "Nissan_370z", container.transform), TrialCar("TrialCar2", "Audi_R8", container.transform) };
			trial.cam = cameras;
			trial.timers = new int[0];
			manager.tt = trial;
		}

		StartOverlay(chapter);
		RoadRules();
		World();
		Placeholders.Fill(manager);
	}

	// A parking spot (or checkpoint): a MainParker over its ParkCheck boxes Name_Check1..n.
	static MainParker Spot(string name, int boxes, bool checkpoint, float x, float z)
	{
		MainParker spot = Placeholders.Add<MainParker>(name);
		spot.transform.position = new Vector3(x, 0f, z);
		spot._checkpoint = checkpoint;
		for (int i = 1; i <= boxes; i++)
			Trigger<ParkCheck>(name + "_Check" + i, spot.transform);
		return spot;
	}

	// A car of the time trial as the scene holds it, parked in the container until TimeTrail picks it.
	static GameObject TrialCar(string name, string car, Transform container)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = container;
		CarPrefab.Build(go, car);
		return go;
	}

	// The overlay over the start of a level. City driving: the tutorial (pages, left/right hand, manual
	// transmission, start), which GameManager removes once tutorialCompleted is saved. Challenge and free
	// drive: a single mission page whose NextPage starts the camera and loads the HUD.
	static void StartOverlay(int chapter)
	{
		InGameHUD overlay = Placeholders.Add<InGameHUD>(chapter == 1 ? "TutorialHUD" : "MissionHUD");
		if (chapter == 1) {
			overlay.isTutorial = true;
			overlay.allPages = new GameObject[3];
			string[] texts = { "PARK THE CAR IN THE MARKED SPOT.", "FOLLOW THE ROAD SIGNS AND USE THE BLINKERS.", "CHOOSE YOUR CONTROLS." };
			for (int i = 0; i < 3; i++) {
				overlay.allPages[i] = new GameObject("TutorialPage" + (i + 1));
				overlay.allPages[i].transform.parent = overlay.transform;
				Placeholders.Add<Text>("Text", overlay.allPages[i].transform).text = texts[i];
			}
			LevelScenes.Button("NextButton", "NEXT", overlay.allPages[0].transform, overlay.NextPage);
			LevelScenes.Button("NextButton", "NEXT", overlay.allPages[1].transform, overlay.NextPage);
			Transform controls = overlay.allPages[2].transform;
			overlay.LHC = LevelScenes.Button("LHC", "LEFT HAND", controls, overlay.SelectLHC);
			overlay.RHC = LevelScenes.Button("RHC", "RIGHT HAND", controls, overlay.SelectRHC);
			overlay.Manual_on = LevelScenes.Button("Manual_on", "MANUAL ON", controls, overlay.MaultransmissionBtn).gameObject;
			overlay.Manual_off = LevelScenes.Button("Manual_off", "MANUAL OFF", controls, overlay.MaultransmissionBtn).gameObject;
			overlay.Manual_on.SetActive(false);
			overlay.okButton = LevelScenes.Button("OkButton", "START", controls, overlay.StartGame);
		} else {
			overlay.allPages = new GameObject[] { new GameObject("MissionPage") };
			overlay.allPages[0].transform.parent = overlay.transform;
			overlay.dynamicChallengeText = Placeholders.Add<Text>("MissionText", overlay.allPages[0].transform);
			overlay.dynamicChallengeText.text = chapter == 0 ? "DRIVE FREELY AND COLLECT THE STARS!" : "PARK IN THE MARKED SPOTS!";
			LevelScenes.Button("GoButton", "GO", overlay.allPages[0].transform, overlay.NextPage);
		}
	}

	// One object per road-rule script, each reached by `enter NAME`; values as the scripts' code sets them.
	static void RoadRules()
	{
		// Stop sign: stopping inside StopSign pays RoadSignsCoinsReward and switches the whole sign (its parent)
		// off; driving on over the line StopSign_Line (hidden while the car stands in the zone) costs
		// RoadSignsCoinsPenalty and switches it off too.
		GameObject stopGroup = new GameObject("StopSignGroup");
		StopSign stop = Trigger<StopSign>("StopSign", stopGroup.transform);
		StopSign line = Trigger<StopSign>("StopSign_Line", stop.transform);
		line.isStopper = true;
		line.gameObject.AddComponent<OneWay>().isStopSign = true;
		stop.myChild = line.transform;
		GameObject yieldGroup = new GameObject("YieldSignGroup");
		Trigger<StopSign>("YieldSign", yieldGroup.transform).isYieldStopSign = true;

		// Stop sign with a stopper behind it (its first child): reaching the stopper without having stopped
		// there ends the level.
		StopSign1 stop1 = Trigger<StopSign1>("StopSign1", null);
		StopSign1 stopper = Trigger<StopSign1>("StopSign1_Stopper", stop1.transform);
		stopper.isStopper = true;
		stopper.instantGameOver = true;

		Trigger<SpeedLimits>("SpeedLimits", null).speedLimit = 50;
		Trigger<MinSpeedLimit>("MinSpeedLimit", null);

		// One way: entering through OneWay_Entry first is the allowed direction.
		OneWay oneWay = Trigger<OneWay>("OneWay", null);
		Trigger<OneWay>("OneWay_Entry", oneWay.transform).isTrigger = true;
		Trigger<OneWay>("NoOvertaking", null).isDoNotPass = true;
		Trigger<OneWay>("NoUTurnSign", null).isNoUTurn = true;

		// Turn restriction: the no-turn sign charges only while the detector area is active.
		TurnRestriction detector = Trigger<TurnRestriction>("TurnRestriction", null);
		detector.isDetector = true;
		Trigger<TurnRestriction>("TurnRestriction_Exit", detector.transform).isExitArea = true;
		OneWay noTurn = Trigger<OneWay>("NoTurn", null);
		noTurn.isTurnRestriction = true;
		noTurn.myTurnDetector = detector;

		Trigger<WrongSide>("WrongSide", null).msg = "You are driving on the wrong side of the road!";
		Trigger<DoubleLine>("DoubleLine", null);

		RestrictedArea restricted = Trigger<RestrictedArea>("RestrictedArea", null);
		restricted.msg = "That area is restricted!";
		restricted.relatedObj = new GameObject[] { new GameObject("RestrictedArea_Barrier") };
		Trigger<RestrictedArea>("SignalDodge", null).signalDodge = true;

		// Traffic light: passing the detector turns the light red; entering the light while red costs a life.
		TrafficDetector light = Trigger<TrafficDetector>("TrafficLight", null);
		TrafficDetector lightDetector = Trigger<TrafficDetector>("TrafficLight_Detector", null);
		lightDetector.detect = true;
		lightDetector.detector = light.gameObject;
		light.InstructorMsg = "";
		lightDetector.InstructorMsg = "";

		Trigger<UTurn>("UTurn", null);

		// Crossroads: the area BlinkerReward and its four sides. Leaving by a side judges the blinker against
		// the side entered: left of South is West, right of South is East, straight on is North.
		BlinkerReward crossing = Trigger<BlinkerReward>("BlinkerReward", null);
		TurnSubColliders south = Trigger<TurnSubColliders>("Turn_South", crossing.transform);
		TurnSubColliders west = Trigger<TurnSubColliders>("Turn_West", crossing.transform);
		TurnSubColliders north = Trigger<TurnSubColliders>("Turn_North", crossing.transform);
		TurnSubColliders east = Trigger<TurnSubColliders>("Turn_East", crossing.transform);
		Sides(west, south, north, east);
		Sides(north, west, east, south);
		Sides(east, north, south, west);
		Sides(south, east, west, north);

		Trigger<SkidSign>("SkidSign", null);

		// Pedestrian crossing: the trigger sets the pedestrian walking; a "Stop" collider at the far kerb halts it.
		PedestrianRoadSign pedestrian = Trigger<PedestrianRoadSign>("Pedestrian", null);
		pedestrian.gameObject.AddComponent<Animator>();
		pedestrian.gameObject.AddComponent<MoveForward>().speed = 1f;
		pedestrian.gameObject.AddComponent<SmartPedestrian>();
		Trigger<PedestrianTrigger>("PedestrianTrigger", null).myPedestrian = pedestrian;
		Placeholders.Add<BoxCollider>("PedestrianStop").gameObject.tag = "Stop";

		// Train crossing: the train's animator, the barriers, and the traffic they hold.
		Train_Trigger train = Trigger<Train_Trigger>("Train_Trigger", null);
		Animator trainAnimator = Placeholders.Add<Animator>("Train");
		trainAnimator.enabled = false;
		train.allTrainAnimators = new Animator[] { trainAnimator };
		train.stoppers = new GameObject[] { Placeholders.Add<BoxCollider>("TrainBarrier").gameObject };
	}

	// exit's links: the side entered for a left turn, for a right turn, and going straight on.
	static void Sides(TurnSubColliders exit, TurnSubColliders leftTurnFrom, TurnSubColliders rightTurnFrom, TurnSubColliders straightFrom)
	{
		exit.rightSide = leftTurnFrom;
		exit.leftSide = rightTurnFrom;
		exit.straightSide = straightFrom;
	}

	// The world scripts a level holds: an obstacle to crash into, parked cars, a gate, an AI car started by a trigger.
	static void World()
	{
		GameObject obstacle = Placeholders.Add<ObstacleHider>("Obstacle1").gameObject;
		obstacle.tag = "Obstacles";
		obstacle.AddComponent<BoxCollider>();

		ParkedCarsContainer parked = Placeholders.Add<ParkedCarsContainer>("ParkedCars");
		parked.allCars = new GameObject[] { Placeholders.Add<BoxCollider>("ParkedCar1", parked.transform).gameObject };

		ToggleGates toggle = Trigger<ToggleGates>("ToggleGates", null);
		toggle.gates = new Gateentry[] { Placeholders.Add<Gateentry>("Gate1") };

		SWS.TriggerVehicle trigger = Trigger<SWS.TriggerVehicle>("TriggerVehicle", null);
		trigger.aicar = Placeholders.Add<SWS.minimalMove>("AICar");
	}
}
