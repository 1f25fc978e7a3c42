using Xunit;

public class RoadRuleTests : GameTest
{
	// A returning player with 500 coins drives level 1 of city driving.
	void Drive()
	{
		Seed("YouAreOld", 1);
		Seed("coinbalance", 500);
		Boot();
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenCityDrive", "click LevelSelect.StartLevel Level_1_1", "wait 3.5", "touch");
	}

	[Fact]
	public void RoadRulesRewardPenaliseCostLivesAndEndTheLevel()
	{
		Drive();
		Run("enter StopSign", "stay StopSign");
		Assert.Equal(600, Coins);
		Assert.Contains("RewardPenaltyReasonText: Stop sign followed!", Screen());
		Run("speed 30", "stay SpeedLimits");
		Assert.Equal(590, Coins);
		Assert.Contains("RewardPenaltyReasonText: Speed limit exceeded!", Screen());
		Run("enter OneWay");
		Assert.Equal(580, Coins);
		Assert.Contains("RewardPenaltyReasonText: Entry restricted on this road!", Screen());
		// Coming from the south with the left blinker on and leaving west is a correct left turn.
		Run("enter Turn_South", "enter BlinkerReward", "click LeftBlinker", "stay BlinkerReward", "enter Turn_West");
		Assert.Equal(680, Coins);
		Assert.Contains("RewardPenaltyReasonText: Blinkers used correctly!", Screen());
		Run("enter TrafficLight_Detector", "enter TrafficLight");
		Assert.Contains("NotificationText: Breaking the signal will cost you a life!", Screen());
		Assert.Contains("damageText: 2/3", Screen());
		Assert.Equal(1, Int("SignalsBroken"));
		Run("enter StopSign1_Stopper");
		Assert.True(Loaded("GameOver"));
	}

	[Fact]
	public void ComboExemptsFromTheOneWayPenalty()
	{
		Seed("ComboPurchased", 1);
		Drive();
		Run("enter OneWay");
		Assert.Equal(500, Coins);
		Assert.DoesNotContain("RewardPenaltyPanel", Screen());
		// The penalty's crash immunity is not granted either.
		Run("hit Obstacle1");
		Assert.Contains("damageText: 2/3", Screen());
	}
}
