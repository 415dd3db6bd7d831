/*
 * Launch tests that start the app through Game.Launch and check what it seeds into PlayerPrefs,
 * the lines the host logs for ad, notification and URL calls, the reminders queued on pause, and
 * the object picked by the system language. Each test gets a new prefs file unless it passes one
 * back in, so quitting and relaunching on the same path is how these tests check that values
 * persist.
 */
using System.Linq;
using Assets.SimpleAndroidNotifications;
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
		Assert.Contains("applovin: started", Host.lines);
		Assert.Contains(Host.lines, l => l.StartsWith("ad: blank banner at the top"));
		Assert.Contains(Host.lines, l => l.StartsWith("ad: blank banner at the bottom"));
		Assert.Contains("notifications cancelled", Host.lines);
		// These values differ from the seeded 150 and 0 so the relaunch can show they were read
		// back and not reseeded; sound_sw set to 1 comes back as a volume of 0.
		PlayerPrefs.SetInt("p_total_lank", 42);
		PlayerPrefs.SetInt("hai", 3);
		PlayerPrefs.SetInt("sound_sw", 1);
		Game.Do("quit");

		Game.Launch(prefs);
		Assert.Equal(42, Game.Score.p_total_lank);
		Assert.Equal(3, Game.Score.hai);
		Assert.Equal(2, Game.Score.syatu01);
		Assert.Equal(5, Game.Score.max_tensu);
		Assert.Equal(80, Game.Score.kaijyo10);
		Assert.Equal(0, AudioListener.volume);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("Japanese", "超絶ラリー卓球", "スーパーラリーを体感しよう")]
	[InlineData("English", "Super Rally Table Tennis", "Let's experience the Super Rally")]
	public void GoingToTheBackgroundSchedulesTwoRemindersAndComingBackCancelsThem(string language, string title, string message)
	{
		Game.Launch(language: language);
		Game.Do("pause");
		Assert.Equal(2, NotificationManager.pending.Count);
		Assert.All(NotificationManager.pending, p => Assert.Equal(title, p.Title));
		Assert.Equal(message, NotificationManager.pending[0].Message);
		// The delays are compared in whole days: the first reminder is one day out and the second
		// is three days out, in the order they were queued.
		Assert.Equal(new[] { 1.0, 3.0 }, NotificationManager.pending.Select(p => p.Delay.TotalDays));
		Game.Do("resume");
		Assert.Empty(NotificationManager.pending);
	}

	[Theory]
	[InlineData("Japanese", "PrivacyPolicy.html", "objJPN", "objENG")]
	[InlineData("French", "Privacypolicy_e.html", "objENG", "objJPN")]
	public void TheSystemLanguagePicksThePrivacyPageAndTheLocalizedObject(string language, string page, string shown, string hidden)
	{
		Game.Launch(language: language);
		Assert.True(Game.Shown(shown));
		Assert.False(Game.Shown(hidden));
		Game.Do("click privacy", "click mirinix");
		Assert.Contains(Host.lines, l => l.StartsWith("open url: ") && l.EndsWith(page));
		Assert.Contains("open url: http://studio-home.example", Host.lines);
	}

	[Fact]
	public void MoreGamesShowsAnAppLovinInterstitialWhoseEventsReloadIt()
	{
		Game.Launch();
		// The short wait lets the shown line arrive. The second click must show the ad again,
		// giving two matching lines, which is how the test checks that the events reload it.
		Game.Do("click more_game", "wait 0.1");
		Assert.Contains("applovin: blank interstitial shown", Host.lines);
		Assert.True(Game.Score.lovin);
		Game.Do("click more_game", "wait 0.1");
		Assert.Equal(2, Host.lines.Count(l => l == "applovin: blank interstitial shown"));
	}
}
