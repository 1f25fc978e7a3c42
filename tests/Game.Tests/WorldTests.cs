using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void GateLoadsTheCityAndItsExitUnloadsItAndTheAICarReactsToTheCar()
	{
		StartLevel("Level_1_1");
		// Two managers start together in the road-signs world; the tunnel is loaded once.
		Assert.Single(Screen().Split('\n')[0].Split(' '), "HS_TunnelPart");
		Run("touch");
		Run("enter CityGate", "wait 0.5");
		Assert.True(Loaded("Loader"));
		Run("wait 0.7");
		Assert.True(Loaded("cityday"));
		Run("wait 1");
		Assert.False(Loaded("Loader"));
		Run("enter Seamless_CityOut", "wait 2.1");
		Assert.False(Loaded("cityday"));

		Run("enter TriggerVehicle");
		Assert.False(Active("TriggerVehicle"));
	}
}
