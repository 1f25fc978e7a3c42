/*
 * Drives the game's menus through the commands given to Run (clicks on named handlers, key
 * presses, waits, slider moves, going online). It checks the outcome through the Screen text, the
 * Logged output, the Loaded scenes, saved preferences and static fields. Tests start either from
 * Boot, which lands on the intro, or from ToChapterSelect with a starting coin balance. Seed
 * writes preferences beforehand, so a test can begin from a chosen save. Coin checks compare the
 * balance before and after each step, so prices show up only as differences.
 */
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Returns the first screen line that begins with the given prefix, or null when none does, so
	/// that Assert.Equal shows the whole actual line on failure. A prefix ending in a colon, as in
	/// "button 1:", keeps button 1 from matching button 10 and up.
	/// </summary>
	static string Line(string screen, string start)
	{
		foreach (string line in screen.Split('\n'))
			if (line.StartsWith(start))
				return line;
		return null;
	}

	[Fact]
	public void IntroExitPopupExitAdQuitAndContinue()
	{
		Boot();
		// Escape opens the exit popup, and its No button closes it again, which the next check
		// confirms.
		Run("key Escape", "click Intro.ExitGameNo");
		Assert.DoesNotContain("exitGamePanel", Screen());
		// Offline, the static exit ad only raises the no-connection alert and opens nothing; after
		// going online the same click opens its link.
		Run("click Intro.StaticExitAd");
		Assert.True(Logged("Alert: NO INTERNET CONNECTION."));
		Assert.False(Logged("OpenURL"));
		Run("online", "click Intro.StaticExitAd");
		Assert.True(Logged("OpenURL: https://play.google.com/store/apps/details?id=com.ralnovan.highschooldt"));
		// Yes asks the engine to quit, seen here only as a static flag. The scene stays usable, so
		// continuing from character select still loads chapter select.
		Run("click Intro.ExitGameYes");
		Assert.True((bool)Static("UnityEngine.Engine", "QuitRequested"));
		Run("click Intro.CharacterSelectContinue");
		Assert.True(Loaded("ChapterSelect"));
	}

	// A first visit asks for the location permission; once asked, the popup does not come back.
	[Fact]
	public void ChapterSelectAsksForThePermissionOnceOpensCityDrivingAchievementsAndBackToIntro()
	{
		Boot();
		// On this first visit, tapping to continue from the intro brings up the location
		// permission popup.
		Run("click Intro.TapToContinue");
		Assert.Contains("panel permissionPopup", Screen());
		// The wait lets the request be made before the log is checked; the request code and
		// permission name are asserted exactly as logged.
		Run("click ChapterSelect.RequestPermission", "wait 1");
		Assert.True(Logged("Permission request 575757: android.permission.ACCESS_COARSE_LOCATION"));
		Run("click ChapterSelect.OpenCityDrive");
		Assert.True(Loaded("LevelSelect"));
		// Opening city driving also stores CITY_DRIVING as the game mode in a static field.
		Assert.Equal("CITY_DRIVING", Static("RALVENIXGameConstants", "gameModePF").ToString());
		// After going back from level select, the achievements button only authenticates with the
		// game services and does not show the achievements, and the permission popup stays away on
		// this return.
		Run("click LevelSelect.BackButton", "click ChapterSelect.OpenAchievement");
		Assert.True(Loaded("ChapterSelect"));
		Assert.True(Logged("PlayGameServices: authenticate"));
		Assert.False(Logged("PlayGameServices: showAchievements"));
		Assert.DoesNotContain("permissionPopup", Screen());
		Run("click ChapterSelect.BacktoIntro");
		Assert.True(Loaded("Intro"));
	}

	[Fact]
	public void FreeDriveUnlockedWithCoinsStartsAtDusk()
	{
		// Starting with 6000 coins, unlocking free drive empties the balance: 6000 − 6000 = 0, and
		// the spend is added to TotalCreditsUsed.
		ToChapterSelect(6000);
		Run("click ChapterSelect.OpenFreeDrive");
		Assert.Contains("panel FreeDriveUnLockedPopUp", Screen());
		Run("click ChapterSelect.UnlockNowUnlocked");
		Assert.Equal(0, Coins);
		Assert.Equal(6000, Int("TotalCreditsUsed"));
		Assert.Equal(1, Int("IsFreeDriveUnlocked"));
		Assert.True(Logged("unlockAchievement YOUR_ACHIEVEMENT_ID_CITY_EXPLORER"));
		Run("click ChapterSelect.DriveNowCongrats");
		Assert.Contains("panel TimePanel", Screen());
		// Choosing dusk in the time panel goes through the Loading scene; a second later the dusk
		// road signs scene and the free level are both loaded.
		Run("click ChapterSelect.StartFreeModeScene dusk");
		Assert.True(Loaded("Loading"));
		Run("wait 1");
		Assert.True(Loaded("roadsigns_dusk"));
		Assert.True(Loaded("Level_free"));
	}

	// The cost comes from the saved settings (here 1000 instead of the built-in 4200).
	[Fact]
	public void ChallengeStaysLockedWithTooFewCoinsAndSaysTheBalance()
	{
		Seed("UnlockChallenges_Coins", 1000);
		// The balance is one coin short of the seeded cost of 1000, so the locked popup appears
		// and reports the balance, and nothing is spent or unlocked.
		ToChapterSelect(999);
		Assert.Contains("text ChallengeRequiredCoins: 1000", Screen());
		Run("click ChapterSelect.OpenChallenge");
		string screen = Screen();
		Assert.Contains("panel ChallengeLockedPopUp", screen);
		Assert.Contains("text totalCoinsChallenge: You only have 999 coins.", screen);
		Assert.DoesNotContain("ChallengeUnLockedPopUp", screen);
		Assert.Equal(999, Coins);
		// A null preference means the unlock flag was never written at all, not just written as 0.
		Assert.Null(Pref("IsChallengeUnlocked"));
	}

	[Fact]
	public void ChallengeUnlocksWithJustEnoughCoins()
	{
		Seed("UnlockChallenges_Coins", 1000);
		// With a balance equal to the cost the unlock goes through. Together with the test above
		// this pins the rule to balance ≥ cost: 1000 − 1000 = 0.
		ToChapterSelect(1000);
		Run("click ChapterSelect.OpenChallenge");
		Assert.Contains("panel ChallengeUnLockedPopUp", Screen());
		Run("click ChapterSelect.ChallengeUnlockNowUnlocked");
		Assert.Equal(0, Coins);
		Assert.Equal(1000, Int("TotalCreditsUsed"));
		Assert.Equal(1, Int("IsChallengeUnlocked"));
		Assert.Contains("panel ChallengeCongratsPopUp", Screen());
		// Driving now from the congratulations popup opens the challenge level list and sets the
		// mode to CHALLENGE.
		Run("click ChapterSelect.ChallengeDriveNowCongrats");
		Assert.True(Loaded("LevelSelect_Challenge"));
		Assert.Equal("CHALLENGE", Static("RALVENIXGameConstants", "gameModePF").ToString());
	}

	[Fact]
	public void LevelListsShowLocksStarsAndDoneMarksAndStartALevel()
	{
		// City save: level 2 is unlocked, level 1 has three stars and level 2 one, and level 3 is
		// left locked. Challenge save: the chapter is unlocked, level 2 is open and level 1 is
		// marked done through levelcheck.
		Seed("islevelunlocked_Level_1_2", 1);
		Seed("levelstars_Level_1_1", 3);
		Seed("levelstars_Level_1_2", 1);
		Seed("IsChallengeUnlocked", 1);
		Seed("islevelunlocked_Level_2_2", 1);
		Seed("levelcheck_Level_2_1", 1);
		ToChapterSelect(0);
		Run("click ChapterSelect.OpenCityDrive");
		string screen = Screen();
		// City buttons show their stars in order; a locked button shows only the lock and is
		// switched off.
		Assert.Equal("button 1: \"1\" {StarON StarON StarON}", Line(screen, "button 1:"));
		Assert.Equal("button 2: \"2\" {StarON StarOff StarOff}", Line(screen, "button 2:"));
		Assert.Equal("button 3: {Lock} [off]", Line(screen, "button 3:"));
		Run("click LevelSelect.BackButton", "click ChapterSelect.OpenChallenge");
		screen = Screen();
		// Challenge buttons show a Done mark instead of stars, and only for the level with
		// levelcheck set.
		Assert.Equal("button 1: \"1\" {Done}", Line(screen, "button 1:"));
		Assert.Equal("button 2: \"2\"", Line(screen, "button 2:"));
		Assert.Equal("button 3: {Lock} [off]", Line(screen, "button 3:"));
		// Clicking button 2 in the challenge list starts Level_2_2 through Loading, with the road
		// signs scene loaded beside it.
		Run("click 2");
		Assert.True(Loaded("Loading"));
		Run("wait 1");
		Assert.True(Loaded("roadsigns"));
		Assert.True(Loaded("Level_2_2"));
	}

	[Fact]
	public void GaragePaletteColourSliderCoinPurchaseSelectAndBack()
	{
		// The 8800 coins pay for the colour slider and then one car. 3600 left means the slider
		// cost 5200; then 3600 − 3500 = 100, and 5200 + 3500 = 8700 used in all.
		ToChapterSelect(8800);
		Run("click ChapterSelect.Garage");
		string screen = Screen();
		Assert.Contains("text CarSpeed: 130mph", screen);
		Assert.Contains("button SelectCurrentCar: {WhiteSelected}", screen);
		// ColorButton_3 stores colour index 2 for the car on show and shows the tick.
		Run("click ColorButton_3");
		Assert.Equal(2, Int("CurrentColorOf_Nissan_370z"));
		Assert.Contains("image Tickmark: Tick", Screen());
		// The tick hides after two seconds and shows again for the next colour.
		Run("wait 2.5");
		Assert.DoesNotContain("Tickmark", Screen());
		Run("click ColorButton_3");
		Assert.Contains("image Tickmark: Tick", Screen());
		// The multicolour option with index 4 first opens the purchase popup, because the slider
		// has not been bought yet.
		Run("click BaseGarage.ColorButton_MultipleColor_func 4");
		Assert.Contains("panel ColorSliderPurchasePopUp", Screen());
		// Once bought, the slider value 2.5 is saved under a per-car key and the colour index
		// becomes 4.
		Run("click BaseGarage.ColorSliderPurchaseButton", "slide ColorSlider 2.5");
		Assert.Equal(3600, Coins);
		Assert.Equal(1, Int("IsColorPickerPurchased"));
		Assert.Equal("2.5", Pref("Nissan_370zColoSliderVal"));
		Assert.Equal(4, Int("CurrentColorOf_Nissan_370z"));

		// The slider now paints the car on show, and Nissan keeps its colour.
		Run("click BaseGarage._Next", "slide ColorSlider 4");
		Assert.Equal("0.5", Pref("ColorCodeOf5thMat_blue_Nissan_370z"));
		Assert.Equal("0", Pref("ColorCodeOf5thMat_blue_Ford_Mustang_1969"));
		screen = Screen();
		// The second car is locked, so the screen shows its price on the coin button instead of a
		// select button.
		Assert.Contains("text CarNumber: 2", screen);
		Assert.Contains("text CarSpeed: 135mph", screen);
		Assert.Contains("text CoinButtonText: 3500", screen);
		Assert.Contains("button CoinsButton:", screen);
		Assert.DoesNotContain("SelectCurrentCar", screen);
		// Buying it records the unlock, makes it the current car and logs the spending
		// achievement.
		Run("click BaseGarage.CoinPurchaseButton");
		Assert.Equal(100, Coins);
		Assert.Equal(8700, Int("TotalCreditsUsed"));
		Assert.Equal(1, Int("CarIsUnlock_Ford_Mustang_1969"));
		Assert.Equal("Ford_Mustang_1969", Pref("CurrentCar"));
		Assert.True(Logged("unlockAchievement YOUR_ACHIEVEMENT_ID_BIG_SPENDER"));

		// With 100 coins left, buying the third car only opens the locked popup; the balance and
		// its unlock flag stay as they were.
		Run("click BaseGarage._Next", "click BaseGarage.CoinPurchaseButton");
		Assert.Contains("panel CarLockedPopUp", Screen());
		Assert.Equal(100, Coins);
		Assert.Null(Pref("CarIsUnlock_Range_Rover"));

		// Closing the popup and stepping back twice returns to the first car, and selecting it
		// makes it current again.
		Run("click BaseGarage.LaterCar", "click BaseGarage._Previous", "click BaseGarage._Previous", "click BaseGarage.SelectCar");
		Assert.Equal("Nissan_370z", Pref("CurrentCar"));
		Run("click BaseGarage.BackToChapterSelectButton");
		Assert.True(Loaded("ChapterSelect"));
	}

	[Fact]
	public void StoreOfflineAlertRewardVideoBackAndGarage()
	{
		ToChapterSelect(700);
		// Offline, buying a coin pack only raises the alert, and the balance stays at 700.
		Run("click ChapterSelect.OpenStore", "click Store.BuyCoinPack_1");
		Assert.True(Logged("Alert: NO INTERNET CONNECTION."));
		Assert.Equal(700, Coins);
		// A watched reward video adds 100 coins (700 → 800), counts the ad and updates the store's
		// coin text.
		Run("click Store.WatchVideoBtn");
		Assert.Equal(800, Coins);
		Assert.Equal(1, Int("NoOFAdsWatchedForCoins"));
		Assert.Contains("text TotalCoins: 800", Screen());
		// Back unloads the store and leaves chapter select; the garage button also unloads the
		// store when it loads the garage.
		Run("click Store.BackButton");
		Assert.False(Loaded("Store"));
		Assert.True(Loaded("ChapterSelect"));
		Run("click ChapterSelect.OpenStore", "click Store.GarageBtn");
		Assert.True(Loaded("Garage"));
		Assert.False(Loaded("Store"));
	}

	[Fact]
	public void RefusedPurchasesKeepTheBalanceAndTheCarLocked()
	{
		ToChapterSelect(700);
		// Online, each coin pack and the combo reach the billing log, but none of them is granted,
		// so the 700 balance, its screen text and the combo flag do not change.
		Run("online", "click ChapterSelect.OpenStore", "click Store.BuyCoinPack_1", "click Store.BuyCoinPack_2", "click Store.BuyCoinPack_3", "click Store.IAP_Combo");
		Assert.True(Logged("IAP: purchase com.ralnovan.pf3d.coinpack3"));
		Assert.True(Logged("IAP: purchase com.ralnovan.pf3d.combo"));
		Assert.Equal(700, Coins);
		Assert.Contains("text TotalCoins: 700", Screen());
		Assert.Null(Pref("ComboPurchased"));

		// The Dodge Charger Police, the 13th car, is sold for coins or by purchase.
		Run("click Store.GarageBtn");
		// Twelve Next clicks from the first car reach the thirteenth; its speed text confirms
		// which car is on show.
		for (int i = 0; i < 12; i++)
			Run("click BaseGarage._Next");
		Assert.Contains("text CarSpeed: 160mph", Screen());
		// The refused car purchase leaves the car locked, keeps the current car and still offers
		// the purchase button.
		Run("click BaseGarage.IAPPurchaseButton");
		Assert.True(Logged("IAP: purchase com.ralnovan.pf3d.dodge_charger_police"));
		Assert.Equal(700, Coins);
		Assert.Null(Pref("CarIsUnlock_Dodge_Charger_Police"));
		Assert.Equal("Nissan_370z", Pref("CurrentCar"));
		Assert.Contains("button IAPButton:", Screen());
	}

	[Fact]
	public void SettingsSaveControlsSoundTransmissionReviveInstructorAndOpenLinksOnline()
	{
		ToChapterSelect(0);
		Run("click ChapterSelect.OpenSettings");
		// Each control button maps to the saved drive value beside it, checked after every click;
		// the last one, 1, is what stays saved.
		string[,] controls = { { "SelectRHC", "2" }, { "SelectAccelerometer", "3" }, { "SelectButtons", "4" }, { "SelectLHC", "1" } };
		for (int i = 0; i < controls.GetLength(0); i++) {
			Run("click Settings." + controls[i, 0]);
			Assert.Equal(controls[i, 1], Pref("drive"));
		}
		Run("slide tiltSensitivitySlider 1.5");
		Assert.Equal("1.5", Pref("sensitivity"));
		// The first audio click mutes: the volume is saved as 0 and the button shows the mute
		// icon. The second click comes before the slider sets 0.4.
		Run("click Settings.ShowAudioPanel");
		Assert.Equal("0", Pref("Volume"));
		Assert.Contains("button audioButton: {audioMuteButton}", Screen());
		Run("click Settings.ShowAudioPanel", "slide volumeController 0.4");
		Assert.Equal("0.4", Pref("Volume"));
		// Manual transmission is saved as a preference, while revive is only a static flag.
		Run("click Settings.MaultransmissionBtn", "click Settings.SwitchRevive");
		Assert.Equal(1, Int("IsManualTransmission"));
		Assert.True((bool)Static("GameConstants", "isReviveOn"));
		// Choosing an instructor saves the name and closes the selection panel.
		Run("click Settings.ShowInstructorSelect true", "click Owen", "click Continue");
		Assert.Equal("Owen", Pref("CurrentlyChosenCharacter"));
		Assert.DoesNotContain("selectInstructorPanel", Screen());

		// The same five links run twice. Offline they raise the alert and no URL opens; online
		// each reaches its own action. Restoring purchases does not grant the combo.
		string[] links = { "click Settings.MoreGames", "click Settings.WhatsappShare", "click Settings.ShowEmailComposer", "click Settings.OnGameCenter", "click Settings.InAppPurchases" };
		Run(links);
		Assert.True(Logged("Alert: NO INTERNET CONNECTION."));
		Assert.False(Logged("OpenURL"));
		Run("online");
		Run(links);
		Assert.True(Logged("OpenURL: http://www.ralnovan.example/"));
		Assert.True(Logged("OpenURL: whatsapp://send"));
		Assert.True(Logged("Email composer:"));
		Assert.True(Logged("PlayGameServices: authenticate"));
		Assert.True(Logged("IAP: restoreCompletedTransactions"));
		Assert.Null(Pref("ComboPurchased"));
		// Going back hides the settings buttons and returns to chapter select.
		Run("click Settings.GoBack");
		Assert.DoesNotContain("button LHC", Screen());
		Assert.True(Loaded("ChapterSelect"));
	}

	[Fact]
	public void ProfileShowsTheRecordAndTheChosenInstructorReachesTheHud()
	{
		// 3 wins and 1 loss give 3 / (3 + 1) = 75%; the crash, signal and distance counts are
		// shown as stored.
		Seed("win", 3);
		Seed("lose", 1);
		Seed("Crashes", 2);
		Seed("SignalsBroken", 5);
		Seed("distance", 42);
		Seed("islevelunlocked_Level_1_2", 1);
		Seed("islevelunlocked_Level_2_2", 1);
		Seed("YouAreOld", 1);
		Boot();
		// The instructor is chosen from the intro, and continuing moves on to chapter select.
		Run("click InstructorButton", "click Beckie", "click Continue");
		Assert.Equal("Beckie", Pref("CurrentlyChosenCharacter"));
		Assert.True(Loaded("ChapterSelect"));
		Run("click ProfileButton");
		string screen = Screen();
		Assert.Contains("text WinPercentage: 75%", screen);
		Assert.Contains("text Crash: 2", screen);
		Assert.Contains("text SignalsBroken: 5", screen);
		Assert.Contains("text DistanceDriven: 42miles", screen);
		Assert.Contains("text GameProgressPercentage: 2%", screen);
		Assert.Contains("text ChallangesCompleted: 1/25", screen);
		// After a second, starting city level 1 carries the chosen instructor's name into the
		// driving HUD.
		Run("click ChapterSelect.OpenCityDrive", "click 1", "wait 1");
		Assert.Contains("text instructorName: Beckie", Screen());
	}

	[Fact]
	public void ModeSelectPagesSettingsOffersAndRateUs()
	{
		// ratecounter starts at 3, so the rate-us alert appears only on the second click.
		Seed("ratecounter", 3);
		Seed("Level1", 1);
		Seed("Level2", 4);
		Boot();
		Run("load ModeSelect");
		string screen = Screen();
		// The first page has no left button and no rate-us button; two Next clicks reach the last
		// page, which has no right button.
		Assert.Contains("text modeSelectText: MODE SELECT", screen);
		Assert.DoesNotContain("leftButton", screen);
		Assert.DoesNotContain("RateUsButton", screen);
		Assert.Contains("button PinkLamboButton", screen);
		Run("click ModeselectionScript.NextPage", "click ModeselectionScript.NextPage");
		screen = Screen();
		Assert.Contains("text modeSelectText: ALSO PLAY", screen);
		Assert.Contains("button leftButton", screen);
		Assert.DoesNotContain("rightButton", screen);
		Run("click ModeselectionScript.PrevPage");
		screen = Screen();
		Assert.Contains("text modeSelectText: MODE SELECT", screen);
		Assert.Contains("button rightButton", screen);
		// Settings opens over mode select and hides its text; GoBack brings it back.
		Run("click ModeselectionScript.OpenSetting");
		Assert.DoesNotContain("modeSelectText", Screen());
		Run("click Settings.GoBack");
		Assert.Contains("modeSelectText", Screen());
		Run("click ModeselectionScript.OpenOffers");
		Assert.Contains("panel OffersPanel", Screen());
		// The first click raises ratecounter to 4 without the alert.
		Run("click rateuscount.ShowRateUsPopUps");
		Assert.Equal(4, Int("ratecounter"));
		Assert.False(Logged("Alert: RATE US"));
		Run("click rateuscount.ShowRateUsPopUps");
		Assert.True(Logged("Alert: RATE US"));
		// The level panel's buttons show the saved "Level<n>": 1 is open and glowing, 4 three stars, 0 locked.
		Run("click ModeselectionScript.showLevelSelectPanel");
		screen = Screen();
		Assert.Contains("button 1: \"1\" {StarOff StarOff StarOff} [glowing]", screen);
		Assert.Contains("button 2: \"2\" {StarON StarON StarON}", screen);
		Assert.Equal("button 3: {Lock} [off]", Line(screen, "button 3"));
	}
}
