using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void FirstLaunchOfflineMarksNewPlayerStoresDefaultBalanceAndOpensIntro()
	{
		Boot();
		Assert.Equal(1, Int("YouAreOld"));
		Assert.Equal("0", Pref("coinbalance"));
		Assert.True(Loaded("Intro"));
		Assert.True(Logged("New Users"));
		Run("quit");
		Boot();
		Assert.True(Logged("Updated Users"));
	}
}
