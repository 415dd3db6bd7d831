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
		prefs = prefs ?? Path.Combine(Path.GetTempPath(), "tt-prefs-" + Guid.NewGuid().ToString("N"));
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
