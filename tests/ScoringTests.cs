using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScoringTests
{
	[Fact]
	public void AThreePointMatchIsPlayedToGameSetAndTheResult()
	{
		tt_main m = Match.Start("easy", null, "mdw");
		bool set = false;
		Assert.True(Player.Play(() => (set |= Game.Shown("game_set_ui")) && Host.scene == "result", 300));
		Game.Do("wait 0.1");
		int p = Game.Score.p_tensu, e = Game.Score.e_tensu;
		Assert.True(System.Math.Max(p, e) >= 3 && System.Math.Abs(p - e) >= 2);
		Assert.Equal(p < e, Game.Score.katimake);
		Assert.Contains(Host.lines, l => l.StartsWith("ad: blank interstitial shown"));
		Assert.Equal(p + "", Game.Text("psc"));
		if (p > e)
		{
			Assert.True(Game.Until(() => Game.Shown("kosu"), 3));
			Assert.False(Game.Shown("next"));
			Game.Do("click kosu_ok");
		}
		Assert.True(Game.Until(() => Game.Shown("next") && Game.Shown("tittle"), 4));
		Assert.Equal(p > e ? 1 : 0, Game.Score.syouri);
		Assert.Equal(p > e ? 0 : 1, Game.Score.hai);
		Assert.Empty(Host.errors);
	}

	/// <summary>Awards a point to 1 (opponent) or 2 (player) as the ball would, and returns the
	/// notice it raises: match point, deuce or game set.</summary>
	static string Point(tt_main m, int winner)
	{
		m.finish = winner;
		m.finish_f();
		m.CancelInvoke();
		m.gameObject.SendMessage("finish_f2");
		string shown = Game.Shown("game_set_ui") ? "set" : Game.Shown("match") ? "match" : Game.Shown("deuce") ? "deuce" : "";
		m.CancelInvoke("finish_f3");
		m.gameObject.SendMessage("matchi_f2");
		return shown;
	}

	[Theory]
	[InlineData("mdw", 3)]
	[InlineData(null, 5)]
	[InlineData("mup", 11)]
	public void MatchPointDeuceAndAWinByTwo(string lengthButton, int length)
	{
		tt_main m = Match.Start("easy", null, lengthButton);
		var expected = new List<string>();
		var seen = new List<string>();
		for (int i = 1; i < length; i++) { seen.Add(Point(m, 2)); expected.Add(i == length - 1 ? "match" : ""); }
		for (int i = 1; i < length; i++) { seen.Add(Point(m, 1)); expected.Add(i == length - 1 ? "deuce" : "match"); }
		foreach (int w in new[] { 2, 1, 2, 2 }) seen.Add(Point(m, w));
		expected.AddRange(new[] { "match", "deuce", "match", "set" });
		Assert.Equal(expected, seen);
		Assert.Equal((length + 2) + "", Game.Text("p_tensu"));
		Assert.False(Game.Score.katimake);
		Game.Do("wait 3.2");
		Assert.Equal("result", Host.scene);
	}

	// ball_s: where a ball that the player has hit comes to rest decides the point.
	[Theory]
	[InlineData(1.5f, 2.0f, 1.5f, 0f, 2)]    // two bounces on the opponent's half: the player's point
	[InlineData(3.0f, 2.0f, 4.0f, 0f, 1)]    // out, without a bounce: the opponent's point
	[InlineData(0.0f, 1.52f, -0.3f, 5f, 1)]  // into the net and back on the player's half: the opponent's point
	[InlineData(0.0f, 1.56f, 0.03f, 0f, 2)]  // rests on the net, then rolls onto the opponent's half: the player's point
	public void BouncesOutAndNetDecideThePoint(float x, float y, float z, float speed, int finish)
	{
		tt_main m = Match.Start();
		Match.Serve(2);
		m.hit_ball = 1;
		m.ball_e_state = 0;
		m.ball_p_state = 0;
		m.ball_i.transform.position = new Vector3(x, y, z);
		m.rb.velocity = new Vector3(0, 0, speed);
		Assert.True(Game.Until(() => m.finish != 0, 4));
		Assert.Equal(finish, m.finish);
		Assert.True(Game.Until(() => Game.Score.p_tensu + Game.Score.e_tensu == 1, 2));
		Assert.Equal(finish == 1 ? 1 : 0, Game.Score.e_tensu);
	}

	[Fact]
	public void TheFirstGameOfAWindowShowsAdMobTheSecondAppLovinThenNoneUntilThreeHoursPass()
	{
		string prefs = null;
		var ads = new List<string>();
		for (int game = 1; game <= 4; game++)
		{
			if (game == 1) prefs = Game.Launch();
			else Assert.True(Game.Until(() => Game.Shown("next"), 4));
			if (game == 4) PlayerPrefs.SetString("startDateTime", System.DateTime.Now.AddHours(-4).Ticks.ToString());
			int before = Host.lines.Count;
			if (game == 1) Game.Do("click easy"); else Game.Do("click next");
			Assert.True(Game.Until(() => Match.Ready, 10));
			Game.Main.gameObject.SendMessage("game_set", false);
			Game.Do("wait 3.2");
			Assert.Equal("result", Host.scene);
			ads.Add(string.Join("", Host.lines.Skip(before).Where(l => l.Contains("interstitial shown")).Select(l => l.Split(':')[0])));
		}
		Assert.Equal(new[] { "ad", "applovin", "", "ad" }, ads);
	}
}
