using Xunit;

public class WorldTests : GameTest
{
	// Driving into an object finds it only while it is active.
	bool Active(string name)
	{
		return !Run("hit " + name).Contains("no active object");
	}

	[Fact]
	public void GateLoadsTheCityAndItsExitUnloadsItTrainCrossingAndAICarReactToTheCar()
	{
		Boot();
		Run("click Intro.TapToContinue", "click ChapterSelect.OpenCityDrive", "click LevelSelect.StartLevel Level_1_1", "wait 3.5", "touch");
		Run("enter CityGate", "wait 0.5");
		Assert.True(Loaded("Loader"));
		Run("wait 0.7");
		Assert.True(Loaded("cityday"));
		Run("wait 1");
		Assert.False(Loaded("Loader"));
		Run("enter Seamless_CityOut", "wait 2.1");
		Assert.False(Loaded("cityday"));

		Assert.False(Active("TrainBarrier"));
		Run("enter Train_Trigger");
		Assert.True(Active("TrainBarrier"));
		Run("wait 7");
		Assert.False(Active("TrainBarrier"));

		Run("enter TriggerVehicle");
		Assert.False(Active("TriggerVehicle"));
	}
}
