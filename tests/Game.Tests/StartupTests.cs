/*
 * Boots the game under different saved preferences, connectivity and settings URLs, then checks
 * what startup writes. That covers the returning-player flag, the remote settings, the give-away
 * coins, the level reward tables and the billing fallback. Boot takes an offline flag and a
 * settings URL; an offline or failed fetch leaves the seeded values, while a successful one
 * overwrites them. Level reward tables are comma-separated preference strings, replaced according
 * to a stored version compared with the file's.
 */
using System.IO;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void FirstLaunchOfflineMarksNewPlayerStoresDefaultBalanceAndOpensIntro()
	{
		// A first launch writes the returning-player flag and a zero balance and logs a new user;
		// after a quit, the next boot logs an updated user instead.
		Boot();
		Assert.Equal(1, Int("YouAreOld"));
		Assert.Equal("0", Pref("coinbalance"));
		Assert.True(Loaded("Intro"));
		Assert.True(Logged("New Users"));
		Run("quit");
		Boot();
		Assert.True(Logged("Updated Users"));
	}

	// Values the settings document (stubs/config-server/init.json) replaces; each differs from it.
	void SeedOldSettings()
	{
		Seed("YouAreOld", 1);
		Seed("CoinPack_1", 1);
		Seed("Ford_Mustang_1969coins", 1);
		Seed("Challenges_Timer_Level_2", 1);
		Seed("Minimum_Speed_Level_4", 1);
		Seed("InterstitialTimer", 1);
		// The level data URLs name files that do not exist, so a kept value shows up as this
		// seeded text.
		Seed("CityDrivingDynamicLevelDataURL", "file:///nonexistent/city.json");
		Seed("ChallengeDynamicLevelDataURL", "file:///nonexistent/challenge.json");
	}

	// The give-away (DefaultCoins_balance 500) tops up only a balance of 0 or less, and only when it raises the stored gift.
	[Theory]
	[InlineData(0, 0, 500)]
	[InlineData(300, 0, 300)]
	[InlineData(0, 500, 0)]
	public void RemoteSettingsTakeTheDocumentsValues(int balance, int storedGift, int expectedBalance)
	{
		// Rows: balance 0 with no stored gift gets 500; balance 300 keeps 300; a stored gift
		// already at 500 is not raised, so balance 0 stays 0. In every row the stored gift ends at
		// 500.
		SeedOldSettings();
		Seed("coinbalance", balance);
		Seed("AdditionalGiveAwayCoins", storedGift);
		Boot(false, ConfigUrl);
		Run("wait 1");
		Assert.Equal(10000, Int("CoinPack_1"));
		Assert.Equal(3500, Int("Ford_Mustang_1969coins"));
		Assert.Equal(30, Int("Challenges_Timer_Level_2"));
		Assert.Equal(90, Int("Minimum_Speed_Level_4"));
		Assert.Equal(60, Int("InterstitialTimer"));
		// The city data URL is read from the static field, which takes the document's empty value.
		Assert.Equal("", Static("RALVENIXGameConstants", "CityDrivingDynamicLevelDataURL"));
		Assert.Equal(500, Int("AdditionalGiveAwayCoins"));
		Assert.Equal(expectedBalance, Coins);
	}

	[Theory]
	[InlineData(true, "stubs/config-server/init.json")]
	[InlineData(false, "nonexistent/init.json")]
	public void RemoteSettingsKeptOfflineOrWhenTheRequestFails(bool offline, string config)
	{
		SeedOldSettings();
		Seed("coinbalance", 0);
		// Offline with the real document, or online with a missing file: both keep every seeded
		// value, write no gift and leave the balance at 0.
		Boot(offline, "file://" + Path.Combine(Root, config));
		Run("wait 1");
		Assert.Equal(1, Int("CoinPack_1"));
		Assert.Equal(1, Int("Ford_Mustang_1969coins"));
		Assert.Equal(1, Int("Challenges_Timer_Level_2"));
		Assert.Equal("file:///nonexistent/city.json", Pref("CityDrivingDynamicLevelDataURL"));
		Assert.Null(Pref("AdditionalGiveAwayCoins"));
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void LevelRewardTablesFilledFromTheBundledFiles()
	{
		Boot();
		// City tables hold 75 entries and challenge tables 25; only the first and last entries are
		// checked.
		AssertTable("city_driving_star_1", 75, "22,", ",170");
		AssertTable("city_driving_star_2", 75, "32,", ",180");
		AssertTable("city_driving_star_3", 75, "42,", ",190");
		AssertTable("city_driving_bonus", 75, "11,", ",85");
		AssertTable("challenge_level_reward", 25, "110,", ",350");
		AssertTable("challenge_bonus_reward", 25, "22,", ",70");
	}

	void AssertTable(string key, int count, string first, string last)
	{
		string table = Pref(key);
		Assert.Equal(count, table.Split(',').Length);
		Assert.StartsWith(first, table);
		Assert.EndsWith(last, table);
	}

	// City driving's stored Version is newer than the bundled 1.0, so its arrays stay; the challenge's equals it, so they are replaced.
	[Fact]
	public void LevelDataReplacedOnlyWhenItsVersionIsNotOlderThanTheStoredOne()
	{
		Seed("dynamicVersionCityDriving", 2f);
		Seed("city_driving_star_1", "1,2,3");
		Seed("dynamicVersionChallenge", 1f);
		Seed("challenge_level_reward", "1,2,3");
		Boot();
		Assert.Equal("1,2,3", Pref("city_driving_star_1"));
		Assert.Equal("2", Pref("dynamicVersionCityDriving"));
		Assert.StartsWith("110,120,", Pref("challenge_level_reward"));
	}

	// Online: the city URL fails (bundled file used), then the challenge URL's newer file replaces the bundled table.
	[Fact]
	public void OnlineLevelDataFallsBackToTheBundledFileWhenItsUrlFails()
	{
		// A unique temporary folder holds the rewritten settings and the challenge file; the
		// finally block deletes it even when an assertion fails.
		string dir = Path.Combine(Path.GetTempPath(), "t1-leveldata-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		try {
			string challenge = Path.Combine(dir, "challenge.json");
			// The challenge file, Version 2.0, sets only level 1, so every other entry becomes 0,
			// giving 7,0,… and 3,0,….
			File.WriteAllText(challenge, "{\"Version\": 2.0, \"1\": {\"Level_reward\": 7, \"level_bonus\": 3}}");
			// The copied document has its empty URL entries replaced: a missing file for the city
			// URL and the new challenge file for the challenge URL.
			string settings = File.ReadAllText(Path.Combine(Root, "stubs", "config-server", "init.json"))
				.Replace("\"city_driving_dynamic_level_data_url\": \"\"", "\"city_driving_dynamic_level_data_url\": \"file://" + Path.Combine(dir, "missing.json") + "\"")
				.Replace("\"challenge_dynamic_level_data_url\": \"\"", "\"challenge_dynamic_level_data_url\": \"file://" + challenge + "\"");
			File.WriteAllText(Path.Combine(dir, "init.json"), settings);
			Boot(false, "file://" + Path.Combine(dir, "init.json"));
			Run("wait 1");
			Assert.StartsWith("22,24,", Pref("city_driving_star_1"));
			// The city version stays 1 from the bundled file, while the challenge version becomes
			// 2.
			Assert.Equal("1", Pref("dynamicVersionCityDriving"));
			Assert.StartsWith("7,0,", Pref("challenge_level_reward"));
			Assert.StartsWith("3,0,", Pref("challenge_bonus_reward"));
			Assert.Equal("2", Pref("dynamicVersionChallenge"));
		} finally {
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void BillingNotSupportedKeepsTheDefaultPricesInTheStore()
	{
		Boot();
		// Billing reports no support at startup, so the store shows the default price texts and
		// the coin pack amount.
		Assert.True(Logged("billingNotSupportedEvent"));
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenStore");
		string screen = Screen();
		Assert.Contains("text LocalizedCoinPack1: $0.99", screen);
		Assert.Contains("text LocalizedCoinPack3: $0.99", screen);
		Assert.Contains("text localizedCombo: $0.99", screen);
		Assert.Contains("text coinPack_1: 10000", screen);
	}
}
