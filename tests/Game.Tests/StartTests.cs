/*
 * Checks that the splash scene stays on scene 0 for four seconds, then sets unlock and level to 1
 * and loads scene 1.
 */
using EngineStub;
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
	[Fact]
	public void SplashSeedsFirstRunProgressAndOpensMainPageAfterFourSeconds()
	{
		Host.OnScene(0, () => Make("splash", components: typeof(splashScript)));
		Host.LoadScene(0);
		Host.Run(3.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, Application.loadedLevel);
	}
}
