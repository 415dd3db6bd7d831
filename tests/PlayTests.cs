/*
 * Play tests that drive a match or the tutorial with Player.Play or fixed waits and watch
 * timeScale, shown objects, Animator bools and the host's scene to check pausing, the tutorial
 * steps, camera moves, effect cleanup, the viewport layout and the opponent's serve event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void PauseFreezesTheMatchResumesAndGoesBackToTheTitle()
	{
		tt_main m = Match.Start();
		Match.Serve(2);
		Game.Do("click pose");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("pose_panel"));
		Vector3 ball = m.ball_i.transform.position;
		Game.Do("wait 1");
		// At timeScale 0, a one-second wait must leave the ball exactly where it was.
		Assert.Equal(ball, m.ball_i.transform.position);
		Game.Do("click pose_r");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Shown("pose_panel"));
		// Going home from the pause panel must also restore timeScale to 1.
		Game.Do("click pose", "click pose_h", "wait 0.5");
		Assert.Equal("tittle", Host.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheTutorialRunsItsStepsFreezingForABestFlickAndReturnsToTheTitle()
	{
		Game.Launch();
		Game.Do("click tutorial");
		var steps = new List<int>();
		var shown = new HashSet<string>();
		bool frozen = false;
		Assert.True(Player.Play(() =>
		{
			int t = Game.Score.tutorial;
			// steps records each change of tutorial. SkipWhile drops values before step 1, so the
			// run must go 1 to 11 and end at 0.
			if (steps.LastOrDefault() != t) steps.Add(t);
			foreach (string n in new[] { "tuto_u1", "tuto_swipe1", "tuto_u2", "tuto_u3", "tuto_u4", "tuto_yaji", "tuto_s25", "tuto_s2", "tuto_s3", "tuto_s4" })
				if (Game.Shown(n)) shown.Add(n);
			// frozen latches once step 2 is seen with timeScale 0.
			frozen |= t == 2 && Time.timeScale == 0;
			return Host.scene == "tittle" && steps.Count > 1;
		}, 400));
		Assert.True(frozen);
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 0 }, steps.SkipWhile(t => t != 1).Distinct().ToArray());
		Assert.Equal(10, shown.Count);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AWideThirdReturnTellsTheCameraItsKindThreeMove()
	{
		tt_main m = Match.Start();
		Animator top = GameObject.Find("com_top").GetComponent<Animator>();
		var set = new HashSet<string>();
		string[] bools = { "fw_l_tooi3", "fw_r_tooi3", "fw_l_tooi4", "fw_r_tooi4", "tooi4" };
		Assert.True(Player.Play(() =>
		{
			// Bools are sampled only while henkyu_syurui_p is 3 and the hit point is more than
			// 0.48 off centre. Play stops once some were seen and the kind has changed, by which
			// time every bool must be cleared.
			if (m.henkyu_syurui_p == 3 && Mathf.Abs(m.hit_pos_c.transform.position.x) > 0.48f) set.UnionWith(bools.Where(top.GetBool));
			return set.Count > 0 && m.henkyu_syurui_p != 3;
		}, 300));
		Assert.Subset(new HashSet<string>(bools.Take(2)), set);
		Assert.True(bools.All(b => !top.GetBool(b)));
	}

	[Fact]
	public void EffectsAndSoundsRemoveThemselvesAndTheHelpersFollowTheirTargets()
	{
		tt_main m = Match.Start();
		Assert.Contains(Object.FindObjectOfType<pl_mot2>().syatu.GetComponent<Renderer>().material.name, Enumerable.Range(1, 10).Select(i => "syatu_m" + i));
		Camera view = GameObject.Find("viewport").GetComponent<Camera>();
		Vector3 tl = Camera.main.WorldToScreenPoint(GameObject.Find("view_tl").transform.position);
		Vector3 br = Camera.main.WorldToScreenPoint(GameObject.Find("view_br").transform.position);
		// The viewport's rect is the screen box between view_tl and view_br, as fractions of the
		// screen size.
		Assert.Equal(tl.x / Screen.width, view.rect.x, 3);
		Assert.Equal(br.y / Screen.height, view.rect.y, 3);
		Assert.Equal((br.x - tl.x) / Screen.width, view.rect.width, 3);
		Assert.Equal((tl.y - br.y) / Screen.height, view.rect.height, 3);
		Assert.Equal(0.3f, view.orthographicSize, 3);
		Match.Serve(2);
		Assert.True(Game.Shown("hit_eff1(Clone)"));
		Assert.True(Game.Shown("t_huri(Clone)"));
		Game.Do("wait 0.6");
		Assert.False(Game.Shown("hit_eff1(Clone)"));
		Assert.False(Game.Shown("t_huri(Clone)"));
		Assert.True(Game.Until(() => m.ene_ply_idou == 1, 3));
		Game.Do("wait 0.5");
		Assert.Equal(Match.Me.pol_model.transform.position.x, GameObject.Find("kage").transform.position.x, 3);
	}

	[Fact]
	public void TheOpponentsAnimationEventLetsTheServeStart()
	{
		Game.Launch();
		Game.Do("click easy");
		Assert.True(Game.Until(() => Match.Ready, 10));
		tt_main m = Game.Main;
		Assert.True(Game.Until(() => GameObject.Find("com_top").GetComponent<Animator>().GetBool("sarve"), 6));
		Assert.True(m.sarve_master);
		// sarve_master and the sarve bool are both cleared about a second after the bool is seen.
		Game.Do("wait 1.05");
		Assert.False(m.sarve_master);
		Assert.False(GameObject.Find("com_top").GetComponent<Animator>().GetBool("sarve"));
	}
}
