/*
 * Checks the order in which Escape backs out of the game's screens, driving a freshly booted game
 * through the host's commands. BackCloses asserts that one press removes a marker from the show
 * output while the named scene stays loaded. Each test opens overlays in turn and then backs out
 * of them one press at a time. Start screens come from GameTest's helpers, which boot with seeded
 * prefs, so the tests do not depend on each other.
 */
using Xunit;

// The back key (Escape) closes the topmost store, settings or popup first, and only then goes back a screen.
public class BackKeyTests : GameTest
{
	// One press closes the overlay that `marker` shows and stays on `scene`.
	void BackCloses(string marker, string scene)
	{
		// The marker is checked first, or the DoesNotContain below would pass even if Escape did
		// nothing.
		Assert.Contains(marker, Screen());
		Run("key Escape");
		Assert.DoesNotContain(marker, Screen());
		Assert.True(Loaded(scene));
	}

	[Fact]
	public void BackGoesFromLevelListToChaptersToIntro()
	{
		ToChapterSelect(0);
		Run("click ChapterSelect.OpenCityDrive", "key Escape");
		Assert.True(Loaded("ChapterSelect"));
		// Leaving the level list also resets the game mode, read from the game's static field by
		// reflection.
		Assert.Equal("GAME_MODE_NONE", Static("RALVENIXGameConstants", "gameModePF").ToString());
		Run("key Escape");
		Assert.True(Loaded("Intro"));
	}

	[Fact]
	public void IntroClosesCharacterSelectThenTogglesTheExitPopup()
	{
		Boot();
		Run("click InstructorButton");
		BackCloses("panel CharacterSelectPanel", "Intro");
		Assert.DoesNotContain("exitGamePanel", Screen());
		// With no panel open, Escape on the intro opens the exit popup instead of leaving, and the
		// next press closes it.
		Run("key Escape");
		Assert.Contains("panel exitGamePanel", Screen());
		Assert.True((bool)Static("RALVENIXGameConstants", "isExitGamePopupActive"));
		BackCloses("panel exitGamePanel", "Intro");
		Assert.False((bool)Static("RALVENIXGameConstants", "isExitGamePopupActive"));
	}

	[Fact]
	public void ChapterSelectClosesPopupsPanelsStoreAndSettingsBeforeGoingToIntro()
	{
		ToChapterSelect(6000);
		Run("click ChapterSelect.OpenFreeDrive");
		BackCloses("panel FreeDriveUnLockedPopUp", "ChapterSelect");
		Run("click ChapterSelect.OpenFreeDrive", "click ChapterSelect.UnlockNowUnlocked");
		BackCloses("panel CongratsPopUp", "ChapterSelect");
		// After UnlockNowUnlocked, opening free drive shows TimePanel instead of the unlock popup.
		Run("click ChapterSelect.OpenFreeDrive");
		BackCloses("panel TimePanel", "ChapterSelect");
		Run("click ProfileButton");
		BackCloses("panel ProfilePanel", "ChapterSelect");
		Run("click ChapterSelect.OpenStore");
		BackCloses("text TotalCoins", "ChapterSelect");
		// The store opened from the chapter screen closes as an overlay and never loads a Store
		// scene.
		Assert.False(Loaded("Store"));
		Run("click ChapterSelect.OpenSettings");
		BackCloses("button LHC", "ChapterSelect");
		Run("key Escape");
		Assert.True(Loaded("Intro"));
	}

	[Fact]
	public void GameOverClosesTheFeedbackPanelThenGoesToTheLevelList()
	{
		StartLevel("Level_1_1");
		Run("touch", "hit Pedestrian", "online", "click FeedbackButton");
		BackCloses("panel FeedbackPanel", "GameOver");
		Run("key Escape");
		Assert.True(Loaded("LevelSelect"));
	}

	// Settings opened over the store closes before the store.
	[Fact]
	public void LevelListClosesSettingsThenStoreBeforeGoingBack()
	{
		Seed("IsChallengeUnlocked", 1);
		ToChapterSelect(0);
		Run("click ChapterSelect.OpenChallenge", "click LevelSelect.SettingsBtn");
		BackCloses("button LHC", "LevelSelect_Challenge");
		Run("click LevelSelect.OpenStore", "click Store.SettingsBtn");
		// Opened from the level list, Store is a loaded scene, so settings on top of it closes
		// first and Store stays loaded.
		BackCloses("button LHC", "Store");
		BackCloses("text TotalCoins", "LevelSelect_Challenge");
		Run("key Escape");
		Assert.True(Loaded("ChapterSelect"));
	}

	[Fact]
	public void GarageClosesStoreThenGoesBackWhereItCameFrom()
	{
		Seed("IsChallengeUnlocked", 1);
		ToChapterSelect(0);
		Run("click ChapterSelect.OpenChallenge", "click LevelSelect.GarageBtn", "click BaseGarage._Next", "click BaseGarage.CoinPurchaseButton");
		Assert.Contains("panel CarLockedPopUp", Screen());
		// One press closes the popup, the next leaves the garage.
		Run("key Escape");
		Assert.DoesNotContain("CarLockedPopUp", Screen());
		Assert.True(Loaded("Garage"));
		Run("key Escape");
		Assert.True(Loaded("LevelSelect_Challenge"));
		// This time the garage is opened from ChapterSelect, so leaving it returns to
		// ChapterSelect, not to the challenge list.
		Run("key Escape", "click ChapterSelect.Garage", "click BaseGarage.OpenStore");
		BackCloses("text TotalCoins", "Garage");
		Run("key Escape");
		Assert.True(Loaded("ChapterSelect"));
	}
}
