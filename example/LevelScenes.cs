/*
 * Registers every in-level scene, level and car prefab with the Engine by name, and builds each
 * scene's objects when that scene loads. Each builder creates objects with Placeholders.Add or
 * plain GameObjects, sets the fields its script reads, and hooks buttons to script methods through
 * the Button helper. Panels are created with their starting active state, so only the ones shown
 * at start appear to Show and Press. Most builders end with Placeholders.Fill on their main
 * script, after their own assignments.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The level side of the build: the in-level overlay scenes, the worlds under a level, the levels and the car prefabs,
// each holding what its scene file would hold.
public static class LevelScenes
{
	/// <summary>
	/// Each name maps to the builder that runs when SceneManager.LoadScene is given that name;
	/// roadsigns and roadsigns_dusk share one builder, so both give the same world.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Loading", BuildLoading);
		Engine.RegisterScene("HUD", BuildHud);
		Engine.RegisterScene("Pause", BuildPause);
		Engine.RegisterScene("GameOver", BuildGameOver);
		Engine.RegisterScene("CarUnlocked", BuildCarUnlocked);
		Engine.RegisterScene("ChapterUnlocked", BuildChapterUnlocked);
		Engine.RegisterScene("roadsigns", BuildRoadSigns);
		Engine.RegisterScene("roadsigns_dusk", BuildRoadSigns);
		Engine.RegisterScene("Level_free", () => LevelLayout.Build(0, 0));
		Engine.RegisterScene("StarSpawn", BuildStarSpawn);
		Engine.RegisterScene("GamePlay", BuildGamePlay);
		Engine.RegisterScene("cityday", BuildCity);
		Engine.RegisterScene("Loader", BuildLoader);
		Engine.RegisterScene("HS_TunnelPart", () => new GameObject("HS_Tunnel_Part"));
		// Register must stay the only entry point: levels exist as Level_1_1 through Level_1_75,
		// and a name outside that range has no builder.
		for (int n = 1; n <= 75; n++) {
			// The lambda captures this per-iteration copy; capturing n directly would share one
			// variable, and every level would build with 76. Level_1_3, for example, runs
			// LevelLayout.Build(1, 3).
			int level = n;
			Engine.RegisterScene("Level_1_" + n, () => LevelLayout.Build(1, level));
		}
		// The 25 challenge levels are chapter 2, so LevelLayout's timed, time-trial and
		// minimum-speed lists only matter for numbers 1 to 25.
		for (int n = 1; n <= 25; n++) {
			int level = n;
			Engine.RegisterScene("Level_2_" + n, () => LevelLayout.Build(2, level));
		}
		// The car prefabs are registered with the scenes, so a car can be spawned as soon as a
		// level loads.
		CarPrefab.Register();
	}

	// A button called name with a child Text showing label; a click calls action, as the scene's persistent call would.
	public static Button Button(string name, string label, Transform parent, UnityAction action = null)
	{
		// The label goes on a child Text, which is where Show and Collect find a button's text.
		Button button = Placeholders.Add<Button>(name, parent);
		Placeholders.Add<Text>("Text", button.transform).text = label;
		// With no action the button has no listener: pressing it by name runs nothing, as with
		// rateus and share below.
		if (action != null)
			button.onClick.AddListener(action);
		return button;
	}

	/// <summary>
	/// Its active flag is set at creation, so an inactive panel and everything under it stays out
	/// of Show until a script switches it on.
	/// </summary>
	static GameObject Panel(string name, Transform parent, bool active)
	{
		GameObject panel = new GameObject(name);
		panel.transform.parent = parent;
		panel.SetActive(active);
		return panel;
	}

	// The loading screen: the persistent Loading helper (its percentage shown only while it loads),
	// the overlay that outlives the level load, its tips, and the preloader.
	static void BuildLoading()
	{
		Loading loading = Placeholders.Add<Loading>("Loading");
		loading.loadingPercent = Placeholders.Add<Text>("LoadingPercent", loading.transform);
		// The percentage text starts hidden and is switched on only while the loading runs.
		loading.loadingPercent.gameObject.SetActive(false);

		LoadingScene screen = Placeholders.Add<LoadingScene>("LoadingScreen");
		LoadingTips tips = Placeholders.Add<Text>("LoadingTips", screen.transform).gameObject.AddComponent<LoadingTips>();
		// okButton is not assigned in this method, so the SetActive call relies on Fill having
		// given it a value and must stay after it.
		Placeholders.Fill(tips);
		tips.okButton.SetActive(false);

		Placeholders.Add<Preloader>("Preloader");
	}

	// The in-level HUD: UIManager with its panels, the steering wheel, the pause button, the two blinker buttons
	// and the level-end panel (LevelEnd).
	static void BuildHud()
	{
		UIManager ui = Placeholders.Add<UIManager>("HUD");
		// Only the on-screen panel starts visible; the feedback and level-end panels start
		// switched off.
		ui.onScreenUIPanel = Panel("OnScreenUIPanel", ui.transform, true);
		ui.steeringWheel = Placeholders.Add<Image>("SteeringWheel", ui.onScreenUIPanel.transform).gameObject;
		ui.steering = ui.steeringWheel.AddComponent<Steering>();
		Button("PauseButton", "II", ui.onScreenUIPanel.transform, ui._Pause);
		Blinkers left = Blinker("LeftBlinker", Blinkers.BlinkerType.Left, ui.onScreenUIPanel.transform);
		Blinkers right = Blinker("RightBlinker", Blinkers.BlinkerType.Right, ui.onScreenUIPanel.transform);
		// Each blinker holds the other, so the two can act on each other when one is pressed.
		left.otherBlinker = right;
		right.otherBlinker = left;
		ui.feedBackPanel = Panel("FeedBackPanel", ui.transform, false);
		ui.levelEndPanel = Panel("LevelEndPanel", ui.transform, false);
		// LevelEnd sits on the level-end panel, so its win and lose screens stay hidden until that
		// panel is switched on.
		LevelEnd end = ui.levelEndPanel.AddComponent<LevelEnd>();
		end.winScreen = Panel("WinScreen", end.transform, false);
		Placeholders.Add<Text>("Title", end.winScreen.transform).text = "WELL DONE!";
		end.loseScreen = Panel("LoseScreen", end.transform, false);
		// Rate-us and share have no action; only garage calls back into LevelEnd.
		end.rateus = Button("rateus", "RATE US", end.transform).gameObject;
		end.share = Button("share", "SHARE", end.transform).gameObject;
		end.garage = Button("garage", "GARAGE", end.transform, end.Home).gameObject;
		Placeholders.Fill(end);
		// The revive, notification, reward and blinker panels start active here.
		ui.revivePanel = Panel("RevivePanel", ui.transform, true);
		Placeholders.Add<Text>("Text", ui.revivePanel.transform).text = "REVIVE?";
		ui.notificationPanel = Panel("NotificationPanel", ui.transform, true);
		ui.customNotificationPanel = Panel("CustomNotificationPanel", ui.transform, true);
		ui.rewardPenaltyPanel = Panel("RewardPenaltyPanel", ui.transform, true);
		ui.blinkersNotificationPanel = Panel("BlinkersNotificationPanel", ui.transform, true);
		Placeholders.Add<Text>("Text", ui.blinkersNotificationPanel.transform).text = "USE THE BLINKERS AT CROSSROADS!";
		ui.notificationText = Placeholders.Add<Text>("NotificationText", ui.notificationPanel.transform);
		ui.customNotificationText = Placeholders.Add<Text>("CustomNotificationText", ui.customNotificationPanel.transform);
		ui.rewardPenaltyCoinsText = Placeholders.Add<Text>("RewardPenaltyCoinsText", ui.rewardPenaltyPanel.transform);
		ui.rewardPenaltyReasonText = Placeholders.Add<Text>("RewardPenaltyReasonText", ui.rewardPenaltyPanel.transform);
		ui.goodText = Placeholders.Add<Text>("GoodText", ui.transform).gameObject;
		// goodText is held as a GameObject, so its text is reached through GetComponent.
		ui.goodText.GetComponent<Text>().text = "GOOD!";
		ui.Yoyo = Placeholders.Add<RectTransform>("Yoyo", ui.transform).gameObject;
		Placeholders.Fill(ui);
	}

	// A blinker button; its first child is the lamp that StartBlinker and StopBlinker switch.
	static Blinkers Blinker(string name, Blinkers.BlinkerType type, Transform parent)
	{
		Button button = Placeholders.Add<Button>(name, parent);
		Blinkers blinker = button.gameObject.AddComponent<Blinkers>();
		blinker.myType = type;
		// The lamp is the blinker's myChild; it starts off and StartBlinker is what a click calls.
		blinker.myChild = Placeholders.Add<Image>(name + "Lamp", button.transform).gameObject;
		blinker.myChild.SetActive(false);
		Placeholders.Add<Text>("Text", button.transform).text = type == Blinkers.BlinkerType.Left ? "<" : ">";
		button.onClick.AddListener(blinker.StartBlinker);
		return blinker;
	}

	// The pause screen: level and free-drive panels (Awake opens the right one) and the two confirmations.
	static void BuildPause()
	{
		Pause pause = Placeholders.Add<Pause>("Pause");
		pause.pausePanel = Panel("PausePanel", pause.transform, false);
		pause.pausePanelFreeDrive = Panel("PausePanelFreeDrive", pause.transform, false);
		// Both pause panels get the same button names; only the level panel adds LEVEL SELECT,
		// which free drive has no use for.
		foreach (GameObject panel in new GameObject[] { pause.pausePanel, pause.pausePanelFreeDrive }) {
			Button("ResumeButton", "RESUME", panel.transform, pause.Resume);
			Button("HomeButton", "HOME", panel.transform, pause.Home);
			if (panel == pause.pausePanel)
				Button("LevelSelectButton", "LEVEL SELECT", panel.transform, pause.LevelSelect);
			Button("RestartButton", "RESTART", panel.transform, pause.Restart);
			Button("SettingsButton", "SETTINGS", panel.transform, pause.OpenSettings);
		}
		// The quit and restart confirmations start hidden.
		pause.reallyWantToQuitPanel = Panel("ReallyWantToQuitPopup", pause.transform, false);
		pause.areYouSureQuitText = Placeholders.Add<Text>("AreYouSureQuitText", pause.reallyWantToQuitPanel.transform);
		pause.areYouSureQuitText.text = "ARE YOU SURE YOU WANT TO QUIT?";
		Button("YesButton", "YES", pause.reallyWantToQuitPanel.transform, pause.Yes);
		Button("NoButton", "NO", pause.reallyWantToQuitPanel.transform, pause.No);
		pause.reallyWantToRestartPanel = Panel("ReallyWantToRestartPopup", pause.transform, false);
		Placeholders.Add<Text>("AreYouSureRestartText", pause.reallyWantToRestartPanel.transform).text = "ARE YOU SURE YOU WANT TO RESTART?";
		Button("RestartYesButton", "YES", pause.reallyWantToRestartPanel.transform, pause.RestartYes);
		Button("RestartNoButton", "NO", pause.reallyWantToRestartPanel.transform, pause.RestartNo);
		Placeholders.Fill(pause);
	}

	// The level end: GameOver (result, stars, coins, buttons) and the cross-promotion.
	static void BuildGameOver()
	{
		GameOver over = Placeholders.Add<GameOver>("GameOver");
		over.coinBalance = Placeholders.Add<Text>("CoinBalance", over.transform);
		over.cityDrivingPanel = Panel("CityDrivingPanel", over.transform, false);
		over.LevelStatusText = Placeholders.Add<Text>("LevelStatusText", over.cityDrivingPanel.transform);
		over.star = new GameObject[3];
		for (int i = 0; i < 3; i++)
			over.star[i] = Placeholders.Add<Image>("Star" + (i + 1), over.cityDrivingPanel.transform).gameObject;
		over.LevelReward = Panel("LevelReward", over.cityDrivingPanel.transform, false);
		over.LevelRewardText = Placeholders.Add<Text>("LevelRewardText", over.LevelReward.transform);
		over.LevelBonus = Panel("LevelBonus", over.cityDrivingPanel.transform, false);
		over.LevelBonusText = Placeholders.Add<Text>("LevelBonusText", over.LevelBonus.transform);
		over.LevelFailTryAgain = Placeholders.Add<Text>("LevelFailTryAgain", over.cityDrivingPanel.transform).gameObject;
		over.LevelFailTryAgain.GetComponent<Text>().text = "TRY AGAIN!";
		over.challengePanel = Panel("ChallengePanel", over.transform, false);
		over.ChallengeStatusText = Placeholders.Add<Text>("ChallengeStatusText", over.challengePanel.transform);
		over.ChallengeReward = Panel("ChallengeReward", over.challengePanel.transform, false);
		over.ChallengeRewardeText = Placeholders.Add<Text>("ChallengeRewardText", over.ChallengeReward.transform);
		over.ChallengeBonus = Panel("ChallengeBonus", over.challengePanel.transform, false);
		over.ChallengeBonusText = Placeholders.Add<Text>("ChallengeBonusText", over.ChallengeBonus.transform);
		over.ChallengeFailTryAgain = Placeholders.Add<Text>("ChallengeFailTryAgain", over.challengePanel.transform).gameObject;
		over.ChallengeFailTryAgain.GetComponent<Text>().text = "TRY AGAIN!";
		over.ChallengeAwesome = Placeholders.Add<Text>("ChallengeAwesome", over.challengePanel.transform).gameObject;
		over.ChallengeAwesome.GetComponent<Text>().text = "AWESOME!";

		// The next, replay and level-select buttons are kept as objects so they can be listed in
		// objectsToHideForFreeDrive.
		over.nextButton = Button("NextButton", "NEXT", over.transform, over.OpenNextLevel).gameObject;
		GameObject replay = Button("ReplayButton", "REPLAY", over.transform, over.Replay).gameObject;
		GameObject levelSelect = Button("LevelSelectButton", "LEVEL SELECT", over.transform, over.OpenLevelSelect).gameObject;
		Button("HomeButton", "HOME", over.transform, over.OpenChapterSelect);
		Button("GarageButton", "GARAGE", over.transform, over.Garage);
		Button("StoreButton", "STORE", over.transform, over.OpenStore);
		Button("SettingsButton", "SETTINGS", over.transform, over.OpenSettings);
		Button("FeedbackButton", "FEEDBACK", over.transform, over.FeedbackButton);
		over.RateUSButton = Button("RateUsButton", "RATE US", over.transform, over.RateUs).gameObject;
		over.ComboButton = Button("ComboButton", "ALL CARS + NO ADS", over.transform, over.IAP_Combo).gameObject;
		over.ComboPrice = Placeholders.Add<Text>("ComboPrice", over.ComboButton.transform);
		over.FeedbackPanel = Panel("FeedbackPanel", over.transform, false);
		over.freeDriveButtonsPanel = Panel("FreeDriveButtonsPanel", over.transform, false);
		// Free drive gets its own replay and home buttons in a separate panel, which starts
		// hidden.
		Button("FreeDriveReplayButton", "REPLAY", over.freeDriveButtonsPanel.transform, over.Replay);
		Button("FreeDriveHomeButton", "HOME", over.freeDriveButtonsPanel.transform, over.OpenChapterSelect);
		over.objectsToHideForFreeDrive = new GameObject[] { over.nextButton, replay, levelSelect };
		// An empty label gives the Text no content, so Show lists this button with no quoted text.
		Button("YoyoButton", "", over.transform, over.Yoyo);
		Placeholders.Fill(over);

		DynamicAlsoPlay alsoPlay = Placeholders.Add<DynamicAlsoPlay>("AlsoPlay");
		// These three buttons must remain the first three children of AlsoPlay, in this order,
		// because GetChild(0..2) below picks them by index.
		Button("AlsoPlay1", "", alsoPlay.transform, alsoPlay.promoClick1);
		Button("AlsoPlay2", "", alsoPlay.transform, alsoPlay.promoClick2);
		Button("AlsoPlay3", "", alsoPlay.transform, alsoPlay.promoClick3);
		// The RawImage for each promo is added to the button object itself.
		alsoPlay.alsoPlayImg01 = alsoPlay.transform.GetChild(0).gameObject.AddComponent<RawImage>();
		alsoPlay.alsoPlayImg02 = alsoPlay.transform.GetChild(1).gameObject.AddComponent<RawImage>();
		alsoPlay.alsoPlayImg03 = alsoPlay.transform.GetChild(2).gameObject.AddComponent<RawImage>();
		Placeholders.Fill(alsoPlay);
	}

	// The new-car popup over the level end; GameConstants.popupNumber picks which of its two popups opens.
	static void BuildCarUnlocked()
	{
		NewCarUnlocked popup = Placeholders.Add<NewCarUnlocked>("CarUnlocked");
		popup.popup1 = Panel("CarUnlockedPopup1", popup.transform, false);
		popup.popup2 = Panel("CarUnlockedPopup2", popup.transform, false);
		// Both popups get the same three buttons, so a click by name hits whichever popup is
		// active.
		foreach (GameObject panel in new GameObject[] { popup.popup1, popup.popup2 }) {
			Placeholders.Add<Text>("Text", panel.transform).text = "NEW CAR UNLOCKED!";
			Button("LaterButton", "LATER", panel.transform, popup.OK);
			Button("TryNowButton", "TRY NOW", panel.transform, popup.TryNow);
			Button("HomeButton", "HOME", panel.transform, popup.Home);
		}
		Placeholders.Fill(popup);
	}

	static void BuildChapterUnlocked()
	{
		// This popup has no Fill call; it only carries its text and two buttons.
		NewChapterUnlocked popup = Placeholders.Add<NewChapterUnlocked>("ChapterUnlockedPopup");
		Placeholders.Add<Text>("Text", popup.transform).text = "NEW CHAPTER UNLOCKED!";
		Button("LaterButton", "LATER", popup.transform, popup.Later);
		Button("ViewNowButton", "VIEW NOW", popup.transform, popup.ViewNow);
	}

	// The road-signs world that every level and the free drive lie on: its marker, the traffic
	// (held at the train crossing), the gate into the city and the seamless city loader.
	static void BuildRoadSigns()
	{
		Placeholders.Add<RoadSigns>("RoadSigns");
		Placeholders.Add<SceneMode>("SceneMode");

		TrafficContrll traffic = Placeholders.Add<TrafficContrll>("TrafficCarsContainer");
		// The one traffic car starts stopped, held at the train crossing.
		Placeholders.Add<TSSimpleCar>("TrafficCar", traffic.transform).StopCar = true;

		// Entering the gate loads the cityday scene, whose builder is BuildCity.
		CityGate gate = LevelLayout.Trigger<CityGate>("CityGate", null);
		gate.levelToLoad = "cityday";
		Placeholders.Fill(gate);
		// Fill hands back the component it was given, so the exit trigger, a child of the gate,
		// can be marked isTrigger in the same statement.
		Placeholders.Fill(LevelLayout.Trigger<CityGate>("CityGate_Exit", gate.transform)).isTrigger = true;

		// Two triggers can start the city load, one on each approach.
		LevelLayout.Trigger<SeamlessLevelManager>("Seamless_CityIn", null).createCity = true;
		LevelLayout.Trigger<SeamlessLevelManager>("Seamless_CityIn (1)", null).createCity = true;
	}

	// The city beyond the gate; its own manager unloads it again once the car drives back out.
	static void BuildCity()
	{
		new GameObject("City");
		// The city builds its own leaving trigger, so unloading is set up only while the city is
		// loaded.
		LevelLayout.Trigger<SeamlessLevelManager>("Seamless_CityOut", null).destroyCity = true;
	}

	// The loading overlay CityGate shows while the city loads.
	static void BuildLoader()
	{
		Placeholders.Add<Image>("Loader");
	}

	// The free-drive stars, added over Level_free.
	static void BuildStarSpawn()
	{
		GameObject spawn = new GameObject("StarSpawn");
		// Five star boxes, Star1 to Star5, all children of StarSpawn.
		for (int i = 1; i <= 5; i++)
			Placeholders.Add<BoxCollider>("Star" + i, spawn.transform);
	}

	// The bare game-play screen that GamePlay.Retry reloads: its pause panel and a reset button.
	static void BuildGamePlay()
	{
		GamePlay play = Placeholders.Add<GamePlay>("GamePlay");
		// The pause screen starts hidden; the pause button outside it is what opens it.
		play.pauseScreenPanel = Panel("PauseScreenPanel", play.transform, false);
		Button("PauseButton", "II", play.transform, play.PauseGame);
		Button("ResumeButton", "RESUME", play.pauseScreenPanel.transform, play.ResumeGame);
		Button("RetryButton", "RETRY", play.pauseScreenPanel.transform, play.Retry);
		Button("LevelSelectButton", "LEVEL SELECT", play.pauseScreenPanel.transform, play.OpenLevelSelect);
		// ResetLevel sits under GamePlay, and its RESET button is a child of it.
		ResetLevel reset = Placeholders.Add<ResetLevel>("ResetLevel", play.transform);
		Button("ResetButton", "RESET", reset.transform, reset.Reset);
	}
}
