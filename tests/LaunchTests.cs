using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstRunSeedsDefaultsThatTheNextLaunchReads()
	{
		string prefs = Game.Launch();
		Assert.Equal(150, PlayerPrefs.GetInt("p_total_lank"));
		Assert.Equal(2, PlayerPrefs.GetInt("syatu01"));
		Assert.Equal(0, PlayerPrefs.GetInt("syouri"));
		Assert.Equal(1, AudioListener.volume);
		PlayerPrefs.SetInt("p_total_lank", 42);
		PlayerPrefs.SetInt("hai", 3);
		Game.Do("quit");

		Game.Launch(prefs);
		Assert.Equal(42, Game.Score.p_total_lank);
		Assert.Equal(3, Game.Score.hai);
		Assert.Equal(2, Game.Score.syatu01);
		Assert.Equal(5, Game.Score.max_tensu);
		Assert.Empty(Host.errors);
	}
}
