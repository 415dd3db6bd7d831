// Drives the game as the example does: its scene builders, its frame loop and its commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>Launches the app with its own PlayerPrefs file (a new one unless given), a fixed
	/// random seed and the system language.</summary>
	public static string Launch(string prefs = null, string language = "Japanese", int seed = 7)
	{
		prefs = prefs ?? Path.Combine(AppContext.BaseDirectory, "prefs-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PREFS", prefs);
		Environment.SetEnvironmentVariable("UNITY_SEED", seed.ToString());
		Environment.SetEnvironmentVariable("UNITY_LANGUAGE", language);
		Host.output = null;
		Host.online = true;
		Host.Reset();
		Program.Start();
		return prefs;
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Run(c);
	}

	/// <summary>Runs frames until the condition holds; false if it did not within the time.</summary>
	public static bool Until(Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; t < seconds; t += Commands.frame)
		{
			if (condition()) return true;
			Host.Frame(Commands.frame);
		}
		return condition();
	}

	public static score Score { get { return GameObject.Find("score").GetComponent<score>(); } }
	public static tt_main Main { get { return UnityEngine.Object.FindObjectOfType<tt_main>(); } }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }
}

/// <summary>Plays as a player would: serves with a best-timed flick, returns each ball in the best
/// band with a flick aimed at the table's middle (or the given flick), and confirms the tutorial's
/// panels.</summary>
public static class Player
{
	public static string flick;

	/// <summary>A long flick that aims back at the middle of the table from where the player stands.</summary>
	public static string Aim()
	{
		if (flick != null) return flick;
		float x = Match.Me.transform.position.x;
		float radian = Mathf.Atan2(-x, 5.7f) * Mathf.Rad2Deg / 0.4f;
		return "flick " + (300 * Mathf.Sin(radian * Mathf.Deg2Rad)).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (300 * Mathf.Cos(radian * Mathf.Deg2Rad)).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static bool Play(Func<bool> until, float seconds = 120, bool returns = true)
	{
		return Game.Until(() =>
		{
			if (until()) return true;
			tt_main m = Game.Main;
			if (m == null) return false;
			foreach (string b in new[] { "tuto_s_ok", "tuto_s_ok25", "tuto_s_ok2", "tuto_s_ok4" })
				if (Game.Shown(b)) { Game.Do("click " + b); return until(); }
			if (m.serve_k == 1 && m.pl_tarn && !m.sarve_master && !m.all_rock && m.finish == 0 && m.ball_i != null) Game.Do("tap");
			else if (m.serve_k == 2 && m.hit_on == 2) Game.Do(Aim());
			else if (returns && m.serve_k == 3 && m.hit_on == 2 && m.ene_ply_idou == 1 && !m.huri_renzoku && !m.tuto_n && m.finish == 0) Game.Do(Aim());
			return until();
		}, seconds);
	}
}

public static class Match
{
	/// <summary>From the title to a match on the given level button, ready for the first serve.</summary>
	public static tt_main Start(string button = "easy", string prefs = null, string length = null)
	{
		Game.Launch(prefs);
		Game.Score.tittle_rock_vh = true;
		if (length != null) Game.Do("click " + length);
		Game.Do("click " + button);
		Assert.True(Game.Until(() => Ready && !Game.Main.sarve_master && !Game.Main.all_rock, 15));
		return Game.Main;
	}

	/// <summary>The match scene has started and its first ball is out.</summary>
	public static bool Ready { get { return Game.Main != null && Game.Main.ball_i != null && Game.Main.ball_i.name == "ball(Clone)"; } }

	public static pl_mot Me { get { return UnityEngine.Object.FindObjectOfType<pl_mot>(); } }
	public static ene_mot Opponent { get { return UnityEngine.Object.FindObjectOfType<ene_mot>(); } }

	/// <summary>Tosses and flicks when the serve's ball is in the given grade band (1 early, 2 best, 3 late).</summary>
	public static void Serve(int band)
	{
		Game.Do("tap");
		Assert.True(Game.Until(() => Game.Main.serve_k == 2 && Game.Main.hit_on == band, 3));
		Game.Do(Player.Aim());
	}

	/// <summary>Waits for the opponent's return and flicks when the ball is in the given zone.</summary>
	public static bool Return(int zone)
	{
		tt_main m = Game.Main;
		if (!Game.Until(() => m.ene_ply_idou == 1 && m.hit_on == zone && !m.huri_renzoku || m.finish != 0, 6) || m.finish != 0) return false;
		Game.Do(Player.Aim());
		return true;
	}

	public static void Set(object o, string field, object value)
	{
		o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(o, value);
	}
}
