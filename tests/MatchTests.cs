/*
 * Match tests that start a match with Match.Start, drive serves and returns by grade band or zone,
 * and read tt_main fields, the gauges on pl_mot and ene_mot, and on-screen labels to check
 * grading, aiming, scoring, turn changes and the special shot. Some tests write state directly,
 * through Match.Set's reflection or by sending scene messages, to reach a case quickly. Special is
 * the shared setup for the two special-shot tests and leaves the special fired and the player's
 * gauge empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Theory]
	[InlineData(1, "hayai", "sp_tensu", "15")]
	[InlineData(2, "best", "sp_tensu_b", "25")]
	[InlineData(3, "osoi", "sp_tensu", "15")]
	public void AServeFlickIsGradedByTheFallingBallsHeight(int band, string shown, string popup, string points)
	{
		tt_main m = Match.Start();
		Match.Serve(band);
		Assert.True(Game.Shown(shown));
		Assert.Equal(points, Game.Text(popup));
		Assert.Equal(3, m.serve_k);
		Assert.True(Game.Until(() => m.ene_ply_idou == 1, 3));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AReturnAboveARaisedLowerHeightMarkerStillCrossesTheNet()
	{
		tt_main m = Match.Start();
		// h0 is raised to 1.4 and takasa_pow is sent before the serve, yet the best return must
		// still carry the ball past z = 0.
		m.h0.transform.position = new Vector3(0, 1.4f, 0);
		m.gameObject.SendMessage("takasa_pow");
		Match.Serve(2);
		Assert.True(Match.Return(2));
		Assert.True(Game.Until(() => m.ball_i.transform.position.z > 0, 2));
	}

	[Fact]
	public void ABallThatFallsTooFarFailsTheServeAndResetsIt()
	{
		tt_main m = Match.Start();
		Game.Do("tap");
		// With no flick, the ball falls until serve_k reaches 5. After 0.3 s the serve is back at
		// 1 with the ball on the player's s_pos, and a normal serve then works.
		Assert.True(Game.Until(() => m.serve_k == 5, 3));
		Game.Do("wait 0.3");
		Assert.Equal(1, m.serve_k);
		Assert.Equal(Match.Me.s_pos.transform.position, m.ball_i.transform.position);
		Match.Serve(2);
		Assert.Equal(3, m.serve_k);
	}

	[Theory]
	[InlineData(1, "hayai")]
	[InlineData(2, "best")]
	[InlineData(3, "osoi")]
	[InlineData(4, "osoi2")]
	[InlineData(5, "hayai2")]
	public void AReturnIsGradedByTheBallsZone(int zone, string shown)
	{
		tt_main m = Match.Start();
		Match.Serve(2);
		Assert.True(Match.Return(zone));
		Assert.True(Game.Shown(shown));
		// Zones 1 to 3 move ene_ply_idou on to 2, while zones 4 and 5 leave it at 1.
		Assert.Equal(zone <= 3 ? 2 : 1, m.ene_ply_idou);
	}

	[Fact]
	public void TheFlicksAngleAimsAndItsLengthPicksTheDepthAndTheOpponentReturns()
	{
		tt_main m = Match.Start();
		// A flick of (60, 300) must put kaiten_child more than 0.3 to the player's positive x, and
		// the opponent moves to en_move_pos at z 3.7. The longer flick to negative x then puts
		// kc_position between 1.5 and 2.6.
		Player.flick = "flick 60 300";
		try
		{
			Match.Serve(2);
			Assert.True(m.kaiten_child.transform.position.x > Match.Me.transform.position.x + 0.3f);
			Assert.True(Game.Until(() => m.ene_ply_idou == 1, 3));
			Assert.Equal(Match.Opponent.transform.position.x, m.en_move_pos.x, 1);
			Assert.Equal(3.7f, Match.Opponent.transform.position.z, 2);
			Player.flick = "flick -60 400";
			Assert.True(Match.Return(2));
			Assert.True(m.kaiten_child.transform.position.x < Match.Me.transform.position.x);
			Assert.InRange(m.kc_position, 1.5f, 2.6f);
			Assert.True(Game.Until(() => m.ene_ply_idou == 1 || m.finish != 0, 3));
			Assert.Equal(0, m.finish);
			Assert.True(Game.Until(() => Mathf.Abs(m.pl_move_pos.x - Match.Me.transform.position.x) < 0.05f, 1));
		}
		finally { Player.flick = null; }
	}

	[Fact]
	public void PointsAreCountedAndTheServeChangesEveryTwoPoints()
	{
		tt_main m = Match.Start();
		// points() sums both sides. After two points the player still holds the turn, and it
		// passes to the opponent within 5 s. After four points it comes back.
		int points() { return Game.Score.p_tensu + Game.Score.e_tensu; }
		Assert.True(Player.Play(() => points() == 2, 120));
		Assert.Equal(Game.Score.p_tensu + "", Game.Text("p_tensu2"));
		Assert.Equal(Game.Score.e_tensu + "", Game.Text("e_tensu2"));
		Assert.True(m.pl_tarn);
		Assert.True(Player.Play(() => m.ene_tarn, 5));
		Assert.True(Player.Play(() => points() == 4, 120));
		Assert.True(Player.Play(() => m.pl_tarn, 5));
	}

	static readonly string[] Levels = { "easy", "normal", "hard", "varyhard" };

	[Theory]
	[InlineData(0, 25f, 15f)]
	[InlineData(1, 20f, 10f)]
	[InlineData(2, 12f, 8f)]
	[InlineData(3, 10f, 5f)]
	public void ThePlayersGaugeFillsAtTheLevelsRates(int level, float best, float early)
	{
		Match.Start(Levels[level]);
		Match.Serve(2);
		// On level 0 a best serve adds 25 of 100, giving 0.25. An early return then adds 15,
		// giving 0.40.
		Assert.Equal(best / 100, Match.Me.sp_gage, 3);
		Assert.True(Match.Return(1));
		Assert.Equal((best + early) / 100, Match.Me.sp_gage, 3);
	}

	[Theory]
	[InlineData(0, "15")]
	[InlineData(3, "26")]
	public void TheOpponentsGaugeFillsOnItsReturnsAndEmptiesEachPoint(int level, string label)
	{
		tt_main m = Match.Start(Levels[level]);
		Match.Serve(2);
		Assert.True(Game.Until(() => m.ene_ply_idou == 1, 3));
		UILabel gauge = GameObject.Find("ene_sp(Clone)").GetComponent<sp_ui>().sp_label;
		// The label shows the gauge as a percentage: 15 on easy and 26 on varyhard after one
		// return. After the point ends, it must drop to 0 along with the player's gauge.
		Assert.Equal(label, gauge.text);
		Assert.True(Game.Until(() => m.finish != 0, 10));
		Assert.True(Game.Until(() => gauge.text == "0" && Match.Me.sp_gage == 0, 4));
	}

	[Fact]
	public void TheOpponentsServeRaisesItsGaugeByOneStep()
	{
		tt_main m = Match.Start();
		Assert.True(Player.Play(() => m.ene_tarn, 120));
		UILabel gauge = GameObject.Find("ene_sp(Clone)").GetComponent<sp_ui>().sp_label;
		int most = 0;
		// With returns off, the player only serves. The highest value the label shows while the
		// opponent serves must be 15.
		Assert.True(Player.Play(() => { most = System.Math.Max(most, int.Parse(gauge.text)); return m.pl_tarn; }, 120, false));
		Assert.Equal(15, most);
	}

	[Fact]
	public void AnOvershootingOpponentGaugeReads100()
	{
		tt_main m = Match.Start();
		Match.Serve(2);
		// From 0.95, the opponent's next return overshoots 1, and the label must read 100.
		Match.Set(Match.Opponent, "sp_gage", 0.95f);
		Assert.True(Game.Until(() => m.ene_ply_idou == 1, 3));
		Assert.Equal("100", GameObject.Find("ene_sp(Clone)").GetComponent<sp_ui>().sp_label.text);
	}

	/// <summary>Fills the player's gauge with best hits, then flicks in the best band.</summary>
	static tt_main Special(bool opponentReady)
	{
		tt_main m = Match.Start();
		// Best returns are repeated until the gauge fills. Each one is asserted, so a lost point
		// fails the test instead of looping forever.
		Match.Serve(2);
		while (Match.Me.sp_gage < 1) Assert.True(Match.Return(2));
		Assert.True(Game.Until(() => m.ene_ply_idou == 1 && m.hit_on == 2 || m.finish != 0, 6));
		Game.Do(Player.Aim());
		Assert.True(m.sp_kou);
		if (opponentReady) Match.Set(Match.Opponent, "sp_gage", 1f);
		Assert.True(Game.Shown("sp_u"));
		Assert.Equal(0, Match.Me.sp_gage);
		return m;
	}

	[Fact]
	public void AFullGaugeAndABestFlickFireTheSpecialThatAnUnreadyOpponentCannotReturn()
	{
		tt_main m = Special(false);
		int before = Game.Score.p_tensu;
		Assert.True(Game.Until(() => m.finish != 0, 6));
		Assert.Equal(2, m.finish);
		Assert.True(Game.Until(() => Game.Score.p_tensu == before + 1, 3));
	}

	[Fact]
	public void AReadyOpponentReturnsTheSpecialWithItsOwnWhichOnlyABestFlickAnswers()
	{
		tt_main m = Special(true);
		Assert.True(Game.Until(() => m.ene_ply_idou == 1 || m.finish != 0, 4));
		Assert.False(m.sp_kou);
		Assert.True(m.ene_sp_on);
		// The answer here is a zone 1 flick, graded hayai2, and it sets huri_renzoku.
		Assert.True(Match.Return(1));
		Assert.True(Game.Shown("hayai2"));
		Assert.True(m.huri_renzoku);
	}

	[Fact]
	public void TheGaugeButtonFiresASpecialInSlowMotion()
	{
		tt_main m = Match.Start();
		hitu_gage g = Object.FindObjectOfType<hitu_gage>();
		g.gage_up();
		// Each gage_up adds a tenth, giving fill 0.1 and label 10 after one call, so ten calls
		// fill the gauge.
		Assert.Equal(0.1f, g.GetComponent<UISprite>().fillAmount, 3);
		Assert.Equal("10", Game.Text("p_point"));
		for (int i = 0; i < 9; i++) g.gage_up();
		Match.Serve(2);
		Assert.True(Game.Until(() => m.ene_ply_idou == 1 && m.hit_on != 0, 3));
		Game.Do("click hitu_gage", "wait 0.15");
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(m.sp_on);
		Assert.True(m.sp_kou);
		Game.Do("wait 3.2");
		Assert.Equal(1f, Time.timeScale);
	}
}
