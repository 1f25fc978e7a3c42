/*
 * Plays levels end to end through the host's commands on a freshly booted game. A level is started
 * as a player would start it, then touches, speeds, checkpoint entries, crashes, waits and key
 * presses drive it, and the tests check the screen text, saved prefs, static fields and engine
 * log. Waits move game time forward, so loading delays, challenge clocks and revive offers run out
 * as in play. Most tests pass ConfigUrl so the game reads init.json from the stubs' config-server
 * folder, and the game stays offline unless the online command is sent.
 */
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LoadingScreenShowsTipAndProgressOverTheLevelLoadAndGoesThreeSecondsLater()
	{
		Boot();
		// These are StartLevel's steps without its 3.5-second wait, so the Loading scene can be
		// caught before the level appears.
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenCityDrive", "click LevelSelect.StartLevel Level_1_1");
		Assert.True(Loaded("Loading"));
		Assert.Contains("signText: Replay completed levels to keep earning bonus coins.", Screen());
		// After 1 second the level is loaded under the loading text, and 2.5 more seconds, 3.5 in
		// all, removes it.
		Run("wait 1");
		Assert.True(Loaded("Level_1_1"));
		Assert.Contains("loadingPercentage: LOADING...", Screen());
		Run("wait 2.5");
		Assert.DoesNotContain("LOADING...", Screen());
	}

	[Fact]
	public void LevelStartSpawnsTheSavedCarWithItsHealthAndTheFirstTouchStartsPlay()
	{
		string screen = StartLevel("Level_1_1", ConfigUrl);
		Assert.Equal("Nissan_370z", Pref("CurrentCar"));
		Assert.True(Loaded("HUD"));
		Assert.Contains("damageText: 3/3", screen);
		// The screen StartLevel returns is from before the first touch, so there is no speed text
		// yet.
		Assert.DoesNotContain("speedText", screen);
		// The level's rain is hung on the car once it is spawned.
		Assert.False(Logged("NullReferenceException"));
		Run("touch", "speed 12", "frame");
		Assert.Contains("speedText: 12", Screen());
	}

	[Fact]
	public void ParkingInSpotOneMovesOnToSpotTwoWhichWinsTheLevel()
	{
		StartLevel("Level_1_1", ConfigUrl);
		Run("touch");
		Park("Spot1");
		Assert.Contains("NotificationText: Well parked! Now drive to the next spot.", Screen());
		// Spot1's boxes turn inactive once it is parked in, so hit no longer finds them.
		Assert.False(Active("Spot1_Check1"));
		Park("Spot2");
		Assert.True(Loaded("GameOver"));
		Assert.Contains("LevelStatusText: LEVEL CLEARED!", Screen());
	}

	[Fact]
	public void ParkingGoesInOrderCheckpointsCountAtAnySpeedButASpotNeedsAStop()
	{
		// The mission text is on the screen StartLevel captured before GoButton closed the page.
		Assert.Contains("MINIMUM SPEED OF 90mph", StartLevel("Level_2_4", ConfigUrl));
		Run("touch", "speed 30");
		Assert.False(Active("Spot1_Check1"));
		Run("enter Checkpoint1_Check1");
		Assert.True(Active("Spot1_Check1"));
		Park("Spot1");
		// At speed 30, Spot1 is not completed, so Spot2 turns active only after speed 0 and
		// another half second.
		Assert.False(Active("Spot2_Check1"));
		Run("speed 0", "wait 0.5");
		Assert.True(Active("Spot2_Check1"));
	}

	// Creeping in slower than ParkCheck's 0.4 but not yet under Parked's 0.2: the spot counts once the car stops.
	[Fact]
	public void ASpotEnteredSlowlyCountsOnceTheCarStops()
	{
		StartLevel("Level_1_1");
		Run("touch", "speed 0.3");
		Park("Spot1");
		Assert.DoesNotContain("Well parked!", Screen());
		// Park's own 0.5-second wait at speed 0.3 is not enough; stopping and waiting 0.5 more
		// completes the spot.
		Run("speed 0", "wait 0.5");
		Assert.Contains("NotificationText: Well parked! Now drive to the next spot.", Screen());
	}

	[Fact]
	public void WinPaysTheTableSavesStarsUnlocksTheNextLevelAndUnlocksAchievements()
	{
		// Seeds add up until Boot writes them, so StartLevel's boot saves these two along with its
		// own.
		Seed("YouAreOld", 1);
		Seed("coinbalance", 9900);
		StartLevel("Level_1_1", ConfigUrl);
		Run("touch");
		Park("Spot1");
		Park("Spot2");
		// Level 1, 3 stars, first win: 22 + 32 + 42 and 3 x 11 bonus.
		Assert.Equal(10029, Coins);
		Assert.Equal(3, Int("levelstars_Level_1_1"));
		Assert.Equal(1, Int("islevelunlocked_Level_1_2"));
		Assert.Equal(1, Int("win"));
		Assert.True(Logged("unlockAchievement YOUR_ACHIEVEMENT_ID_OPEN_THE_VAULT"));
		string screen = Screen();
		Assert.Contains("LevelRewardText: 96", screen);
		Assert.Contains("LevelBonusText: 33", screen);
		Assert.Contains("image Star3: StarON", screen);
		Assert.Contains("button RateUsButton: \"RATE US\"", screen);
	}

	[Fact]
	public void CrashesCostHealthAndAtZeroOnlineAReviveIsOfferedThenTheLevelIsLost()
	{
		StartLevel("Level_1_1", ConfigUrl);
		// Each hit of Obstacle1 costs one of three health, and online is sent first so that zero
		// health offers a revive.
		Run("touch", "online", "hit Obstacle1");
		Assert.Contains("damageText: 2/3", Screen());
		Run("hit Obstacle1", "hit Obstacle1");
		Assert.Contains("REVIVE?", Screen());
		// The revive is not taken: 2.5 seconds later the level is still loaded, and after 1 more
		// second GameOver shows the loss.
		Run("wait 2.5");
		Assert.True(Loaded("Level_1_1"));
		Run("wait 1");
		Assert.True(Loaded("GameOver"));
		Assert.Contains("LevelStatusText: LEVEL FAILED!", Screen());
		Assert.Equal(1, Int("lose"));
	}

	[Fact]
	public void HittingAPedestrianEndsTheLevelAndGameOverSaysSo()
	{
		StartLevel("Level_1_1");
		Run("touch", "hit Pedestrian");
		Assert.True(Loaded("GameOver"));
		Assert.Contains("LevelStatusText: OUCH!\n YOU HIT A PEDESTRIAN.", Screen());
	}

	[Fact]
	public void OfflineZeroHealthLosesAtOnce()
	{
		StartLevel("Level_1_1", ConfigUrl);
		// Offline, the third hit loads GameOver with no revive offer and no wait.
		Run("touch", "hit Obstacle1", "hit Obstacle1", "hit Obstacle1");
		Assert.True(Loaded("GameOver"));
		Assert.Equal(1, Int("lose"));
	}

	[Fact]
	public void AfterAOneWayPenaltyCrashesCostNoHealth()
	{
		StartLevel("Level_1_1", ConfigUrl);
		// With OneWay entered between two hits, health stays at 2/3, so only the first crash costs
		// health.
		Run("touch", "hit Obstacle1", "enter OneWay", "hit Obstacle1");
		Assert.Contains("damageText: 2/3", Screen());
	}

	// Level 2 is reached by winning level 1, whose win must not show when level 2's time runs out.
	[Fact]
	public void TimedChallengeEndsWhenItsClockReachesZero()
	{
		StartLevel("Level_2_1", ConfigUrl);
		Run("touch");
		Park("Spot1");
		Park("Spot2");
		// NextButton opens Level_2_2 after 3.5 seconds of loading; its clock lasts more than 20
		// seconds and runs out within 8 more.
		Run("click NextButton", "wait 3.5", "click GoButton", "touch", "wait 20");
		Assert.True(Loaded("Level_2_2"));
		Run("wait 8");
		Assert.True(Loaded("GameOver"));
		Assert.Contains("ChallengeStatusText: CHALLENGE FAILED!", Screen());
	}

	[Fact]
	public void TimeTrialCountsItsClockAndRunningOutOnlineOffersARevive()
	{
		Assert.Contains("REACH THE PARKING SPOT IN 60 SECONDS!", StartLevel("Level_2_15", ConfigUrl));
		// 60 minus 10.5 leaves 49.5 seconds, which the timer shows as 50.
		Run("touch", "wait 10.5");
		Assert.Contains("timer: 50", Screen());
		// R switches to the next car, which restarts the clock.
		Run("key R", "frame");
		Assert.Contains("timer: 60", Screen());
		Assert.Contains("multiCarText: 2/2", Screen());
		// Online, the expired clock offers a revive, and left alone for 3.5 seconds it ends as
		// CHALLENGE FAILED.
		Run("online", "wait 60.5");
		Assert.Contains("REVIVE?", Screen());
		Run("wait 3.5");
		Assert.Contains("ChallengeStatusText: CHALLENGE FAILED!", Screen());
	}

	[Fact]
	public void TimeTrialRunningOutOfflineEndsTheLevel()
	{
		StartLevel("Level_2_15", ConfigUrl);
		Run("touch", "wait 61");
		Assert.True(Loaded("GameOver"));
		Assert.Contains("ChallengeStatusText: CHALLENGE FAILED!", Screen());
	}

	[Fact]
	public void TutorialPagesLeadToControlsAndStartSavesTheChoices()
	{
		Assert.Contains("PARK THE CAR IN THE MARKED SPOT.", StartLevel("Level_1_1", ConfigUrl));
		Run("click NextButton", "click NextButton");
		Assert.Contains("button OkButton: \"START\" [off]", Screen());
		// START shows [off] before the choices are made; RHC then saves drive as 2 and Manual_off
		// saves IsManualTransmission as 1.
		Run("click RHC", "click Manual_off", "click OkButton");
		Assert.Equal(2, Int("drive"));
		Assert.Equal(1, Int("IsManualTransmission"));
		Assert.Equal(1, Int("tutorialCompleted"));
		Assert.DoesNotContain("CHOOSE YOUR CONTROLS.", Screen());
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeRestartAndHome()
	{
		StartLevel("Level_1_1", ConfigUrl);
		Run("touch", "key Escape");
		Assert.True(Loaded("Pause"));
		// Pause sets timeScale to 0 and Escape puts it back to 1, read from the freshly loaded
		// Time class.
		Assert.Equal(0f, Static("UnityEngine.Time", "timeScale"));
		Run("key Escape");
		Assert.False(Loaded("Pause"));
		Assert.Equal(1f, Static("UnityEngine.Time", "timeScale"));
		// Escape resumes a pause made with the button too.
		Run("click PauseButton", "key Escape");
		Assert.False(Loaded("Pause"));
		Assert.Equal(1f, Static("UnityEngine.Time", "timeScale"));
		Run("click PauseButton", "click RestartButton");
		Assert.Contains("ARE YOU SURE YOU WANT TO RESTART?", Screen());
		Run("click RestartYesButton", "wait 3.5");
		Assert.True(Loaded("Level_1_1"));
		Assert.Equal(2, Int("playcount"));
		Run("click PauseButton", "click HomeButton", "click YesButton");
		Assert.True(Loaded("ChapterSelect"));
	}

	[Fact]
	public void LevelEndShowsTheChapterUnlockAndCrossPromotionAndOpensTheNextLevel()
	{
		Seed("YouAreOld", 1);
		Seed("coinbalance", 4200);
		StartLevel("Level_1_1", ConfigUrl);
		Run("touch", "online");
		Park("Spot1");
		Park("Spot2");
		Assert.Contains("NEW CHAPTER UNLOCKED!", Screen());
		Run("click AlsoPlay1");
		// The click on AlsoPlay1 shows only as an OpenURL line in the engine's log.
		Assert.True(Logged("OpenURL: https://example.com/more-games/1"));
		Run("click LaterButton", "click NextButton", "wait 3.5");
		Assert.True(Loaded("Level_1_2"));
	}

	[Fact]
	public void FreeDriveHasItsStarsPausePanelAndReplay()
	{
		Seed("IsFreeDriveUnlocked", 1);
		Boot();
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenFreeDrive", "click ChapterSelect.StartFreeModeScene day", "wait 3.5");
		Assert.True(Loaded("roadsigns"));
		Assert.True(Loaded("Level_free"));
		Assert.True(Loaded("StarSpawn"));
		Run("click GoButton", "touch", "key Escape");
		Assert.Contains("panel PausePanelFreeDrive", Screen());
		Run("click ResumeButton", "hit Obstacle1", "hit Obstacle1", "hit Obstacle1");
		// Three crashes end free drive on its own button panel, which has no NextButton.
		Assert.Contains("panel FreeDriveButtonsPanel", Screen());
		Assert.DoesNotContain("NextButton", Screen());
		Run("click FreeDriveReplayButton");
		Assert.True(Loaded("Level_free"));
	}

	[Fact]
	public void RestartingADuskFreeDriveKeepsTheDuskWorld()
	{
		Seed("IsFreeDriveUnlocked", 1);
		Boot();
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenFreeDrive", "click ChapterSelect.StartFreeModeScene dusk", "wait 3.5",
			"click GoButton", "touch", "key Escape", "click RestartButton", "click RestartYesButton", "wait 3.5");
		// The restart keeps the dusk choice: roadsigns_dusk loads again and the day roadsigns does
		// not.
		Assert.True(Loaded("roadsigns_dusk"));
		Assert.False(Loaded("roadsigns"));
		Assert.True(Loaded("Level_free"));
	}
}
