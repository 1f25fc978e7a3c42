using Xunit;

public class RewardTests : GameTest
{
	// Plays a level the player has unlocked (level n of chapter c is Level_c_n), crashes `hits` times
	// and parks in both spots.
	void Win(string level, int hits)
	{
		if (!level.EndsWith("_1"))
			Seed("islevelunlocked_" + level, 1);
		StartLevel(level);
		Run("touch");
		for (int i = 0; i < hits; i++)
			Run("hit Obstacle1");
		Park("Spot1");
		Park("Spot2");
	}

	// Level 1 pays 22, 32, 42 for its stars and 11 bonus a star; the Nissan has 3 health.
	[Theory]
	[InlineData(0, 3, 33, 3)]
	[InlineData(0, 1, 107, 3)]
	[InlineData(1, 0, 76, 2)]
	[InlineData(2, 0, 33, 1)]
	[InlineData(2, 3, 11, 3)]
	public void CityWinPaysNewStarsAndTheBonusAgainstTheStoredBest(int hits, int storedBest, int coins, int savedStars)
	{
		Seed("levelstars_Level_1_1", storedBest);
		Win("Level_1_1", hits);
		Assert.Equal(coins, Coins);
		Assert.Equal(savedStars, Int("levelstars_Level_1_1"));
	}

	// Challenge 1 pays 110 once and 22 bonus on every win.
	[Theory]
	[InlineData(0, 132)]
	[InlineData(1, 22)]
	public void ChallengeFirstWinPaysTheRewardAndBonusARepeatOnlyTheBonus(int rewardedBefore, int coins)
	{
		Seed("ischallengerewardedlevel_1", rewardedBefore);
		Win("Level_2_1", 0);
		Assert.Equal(coins, Coins);
		Assert.Equal(1, Int("ischallengerewardedlevel_1"));
		Assert.Equal(rewardedBefore == 0, Screen().Contains("ChallengeRewardText: 110"));
	}

	[Theory]
	[InlineData("Level_1_2", "LevelSelect", "islevelunlocked_Level_1_3", "button 2: \"2\" {StarON StarON StarOff}", "button 3: \"3\" {StarOff StarOff StarOff}")]
	[InlineData("Level_2_2", "LevelSelect_Challenge", "islevelunlocked_Level_2_3", "button 2: \"2\" {Done}", "button 3: \"3\"")]
	public void WinUnlocksTheNextLevelAndTheChapterListShowsIt(string level, string list, string unlockKey, string wonButton, string nextButton)
	{
		Win(level, 1);
		Assert.Equal(1, Int(unlockKey));
		Run("click LevelSelectButton");
		Assert.True(Loaded(list));
		string screen = Screen();
		Assert.Contains(wonButton, screen);
		Assert.Contains(nextButton, screen);
	}
}
