using Xunit;

public class RoadRuleTests : GameTest
{
	// A returning player with 500 coins drives level 1 of city driving.
	void Drive()
	{
		Seed("YouAreOld", 1);
		Seed("coinbalance", 500);
		StartLevel("Level_1_1");
		Run("touch");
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
		// Coming from the south with the left blinker on and leaving west is a correct left turn. A blinker
		// switched off and on again runs its full 7 seconds from the second start.
		Run("click LeftBlinker", "wait 3", "click LeftBlinker", "click LeftBlinker", "wait 5");
		Run("enter Turn_South", "enter BlinkerReward", "stay BlinkerReward", "enter Turn_West");
		Assert.Equal(680, Coins);
		Assert.Contains("RewardPenaltyReasonText: Blinkers used correctly!", Screen());
		Run("enter TrafficLight_Detector", "enter TrafficLight");
		Assert.Contains("NotificationText: Breaking the signal will cost you a life!", Screen());
		Assert.Contains("damageText: 2/3", Screen());
		Assert.Equal(1, Int("SignalsBroken"));
		Run("enter StopSign1_Stopper");
		Assert.True(Loaded("GameOver"));
	}

	// The tyres' grip (the car's carSetting.stiffness): nothing on screen shows it.
	float Grip()
	{
		object o = Static("GameManager", "gameManager");
		foreach (string field in new string[] { "myCar", "carSetting", "stiffness" })
			o = o.GetType().GetField(field).GetValue(o);
		return (float)o;
	}

	[Fact]
	public void OtherRoadRulesWarnChargeOrCostALife()
	{
		Drive();
		Run("enter WrongSide");
		Assert.Contains("NotificationText: You are driving on the wrong side of the road!", Screen());
		Assert.Contains("instructorFace: angryFace", Screen());
		// With every life left a U-turn only warns, kindly; it takes no life.
		Run("enter UTurn");
		string screen = Screen();
		Assert.Contains("NotificationText: Watch it! You’ll lose a life if you don’t follow the road sign.", screen);
		Assert.Contains("instructorFace: happyFace", screen);
		Assert.Contains("damageText: 3/3", screen);
		Run("enter NoUTurnSign");
		Assert.Equal(490, Coins);
		Assert.Contains("RewardPenaltyReasonText: U-Turn not allowed here!", Screen());
		Run("enter DoubleLine");
		Assert.Equal(480, Coins);
		Assert.Contains("RewardPenaltyReasonText: Double line crossed!", Screen());
		// The restricted area warns once and takes its barrier away.
		Run("enter RestrictedArea");
		Assert.Contains("NotificationText: That area is restricted!", Screen());
		Assert.Contains("instructorFace: angryFace", Screen());
		Assert.Contains("no active object", Run("enter RestrictedArea_Barrier"));
		// A no-turn sign charges only while the car is in its detector area.
		Run("enter NoTurn", "enter TurnRestriction", "enter NoTurn");
		Assert.Equal(470, Coins);
		Assert.Contains("RewardPenaltyReasonText: Turn restrictions not followed!", Screen());
		Run("exit TurnRestriction_Exit", "enter NoTurn");
		Assert.Equal(470, Coins);
		// Turning left with no blinker is penalised; going straight on without one is not.
		Run("enter Turn_South", "enter BlinkerReward", "stay BlinkerReward", "enter Turn_West");
		Assert.Equal(460, Coins);
		Assert.Contains("RewardPenaltyReasonText: Use correct blinkers at cross roads!", Screen());
		Run("exit BlinkerReward", "enter Turn_North", "enter BlinkerReward", "enter Turn_South");
		Assert.Equal(460, Coins);
		// The train crossing puts its barriers up for 7 seconds.
		Run("enter Train_Trigger");
		Assert.Equal("", Run("enter TrainBarrier").Trim());
		Run("wait 7");
		Assert.Contains("no active object", Run("enter TrainBarrier"));
		// The skid sign takes the grip away from 20 mph on; leaving gives it back.
		Run("speed 30", "stay SkidSign");
		Assert.Equal(0.5f, Grip());
		Run("exit SkidSign");
		Assert.Equal(3f, Grip());
		// A city level keeps GameManager's minimum of 140, which 30 (doubled) misses: a life, no coins.
		Run("stay MinSpeedLimit");
		screen = Screen();
		Assert.Contains("RewardPenaltyReasonText: Speed check missed!\n You are too slow.", screen);
		Assert.Contains("damageText: 2/3", screen);
		Assert.Equal(460, Coins);
		Run("enter SignalDodge");
		Assert.Contains("damageText: 1/3", Screen());
	}

	// The combo bought in the store (billing lets this one purchase through) exempts from the one-way penalty.
	[Fact]
	public void ComboBoughtInTheStoreExemptsFromTheOneWayPenalty()
	{
		ToChapterSelect(500);
		SetStatic("Prime31.IAP", "succeedNextPurchase", true);
		Run("online", "click ChapterSelect.Garage", "click BaseGarage.OpenStore", "click Store.IAP_Combo");
		Assert.Equal(1, Int("ComboPurchased"));
		Run("click Store.BackButton", "click BaseGarage.BackToChapterSelectButton", "click ChapterSelect.OpenCityDrive",
			"click LevelSelect.StartLevel Level_1_1", "wait 3.5", "touch", "enter OneWay");
		Assert.Equal(500, Coins);
		Assert.DoesNotContain("RewardPenaltyPanel", Screen());
		// The penalty's crash immunity is not granted either.
		Run("hit Obstacle1");
		Assert.Contains("damageText: 2/3", Screen());
	}

	// The wrong-side sign reads the way the car has turned: a car steered left passes, one steered right is warned.
	[Fact]
	public void WrongSideSignPassesACarTurnedLeftAndWarnsOneTurnedRight()
	{
		Drive();
		Run("speed 10", "drag -40 0", "wait 1", "enter WrongSide");
		Assert.DoesNotContain("wrong side", Screen());
		Run("drag 40 0", "drag 40 0", "wait 1", "enter WrongSide");
		Assert.Contains("NotificationText: You are driving on the wrong side of the road!", Screen());
	}
}
