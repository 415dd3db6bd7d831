/*
 * Title-menu tests that click buttons by name and read Animator states, label texts, the host's
 * scene and score fields to check panel changes, rank-locked levels, match length, the loading
 * scene, the opponent's rank, the shirt shop and the sound switch. PlayerPrefs edits are made
 * between a quit and a relaunch on the same prefs path so the title reads them at start.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static string State(string animator) { return GameObject.Find(animator).GetComponent<Animator>().state; }

	[Fact]
	public void PlayOpensTheDifficultyPanelAndTheLockHoldsASecondPressForOneSecond()
	{
		Game.Launch();
		// The immediate second click is held back and the panel stays on b_all_f. After 1.1 s the
		// same button goes through.
		Game.Do("click play", "click retrun");
		Assert.Equal("b_all_f", State("ui_anim"));
		Assert.Equal("150", Game.Text("rank"));
		Assert.Equal("0", Game.Text("jsyou"));
		Assert.True(Game.Shown("rock_vhd"));
		Game.Do("wait 1.1", "click retrun");
		Assert.Equal("b_all_r", State("ui_anim"));
		Game.Do("wait 1.1", "click shop");
		Assert.Equal("b_all_s", State("ui_anim"));
		Game.Do("wait 1.1", "click retrun2", "wait 0.5");
		Assert.Equal("b_all_s2", State("ui_anim"));
		Assert.Equal("tittle", State("tittle_pl"));
	}

	[Theory]
	[InlineData(9, true)]
	[InlineData(10, false)]
	public void RanksOneToNineUnlockHardAndVeryHard(int rank, bool unlocked)
	{
		string prefs = Game.Launch();
		PlayerPrefs.SetInt("p_total_lank", rank);
		Game.Do("quit");
		Game.Launch(prefs);
		Game.Do("click play", "wait 1.1", "click varyhard", "wait 4");
		// Rank 9 hides both lock objects, and varyhard loads main with pl_level 3. Rank 10 keeps
		// the locks and stays on the title with pl_level 0.
		Assert.Equal(!unlocked, Game.Shown("rock_vhd"));
		Assert.Equal(!unlocked, Game.Shown("rock_hd"));
		Assert.Equal(unlocked ? "main" : "tittle", Host.scene);
		Assert.Equal(unlocked ? 3 : 0, Game.Score.pl_level);
	}

	[Fact]
	public void MatchLengthStepsThreeFiveElevenAndTheMatchShowsIt()
	{
		Game.Launch();
		Game.Do("click mup");
		// From the default of 5, mup jumps to 11 and hides m_up. Further mdw clicks stop at 3,
		// where m_dw hides.
		Assert.Equal("11", Game.Text("jhai"));
		Assert.False(Game.Shown("m_up"));
		Game.Do("click mup", "click mdw", "click mdw", "click mdw");
		Assert.Equal("3", Game.Text("jhai"));
		Assert.True(Game.Shown("m_up"));
		Assert.False(Game.Shown("m_dw"));
		Game.Do("click mup");
		Assert.Equal(5, Game.Score.max_tensu);
		Assert.True(Game.Shown("m_up") && Game.Shown("m_dw"));
		Game.Do("click mdw", "click easy", "wait 4");
		// The chosen length of 3 shows in the match's poin label, and poui is gone four seconds
		// later.
		Assert.Equal("3", Game.Text("poin"));
		Game.Do("wait 4");
		Assert.False(Game.Shown("poui"));
	}

	[Fact]
	public void ALevelButtonFadesToTheLoadingScreenWhichLoadsTheMatchAfterThreeSeconds()
	{
		Game.Launch();
		Game.Do("click normal", "wait 0.2");
		Assert.InRange(FadeManager.Instance.fadeAlpha, 0.3f, 1f);
		// The hard click during the fade is ignored, so pl_level stays 1 from normal.
		Game.Do("click hard", "wait 0.2");
		Assert.Equal("load", Host.scene);
		Assert.Equal(1, Game.Score.pl_level);
		Assert.True(Game.Shown("ten1"));
		Game.Do("wait 0.6");
		Assert.True(Game.Shown("ten2"));
		Assert.False(Game.Shown("ten1"));
		Game.Do("wait 2.5");
		Assert.Equal("main", Host.scene);
		Assert.Equal("119", Game.Text("e_rank"));
		Game.Do("wait 0.4");
		Assert.Equal(0, FadeManager.Instance.fadeAlpha);
		Assert.Empty(Host.errors);
	}

	// tt_main.Start: the opponent's rank from the player's rank and the level.
	[Theory]
	[InlineData(0, 120, 119)]
	[InlineData(0, 80, 120)]
	[InlineData(1, 150, 119)]
	[InlineData(1, 60, 59)]
	[InlineData(1, 30, 60)]
	[InlineData(2, 100, 59)]
	[InlineData(2, 10, 9)]
	[InlineData(2, 5, 10)]
	[InlineData(3, 40, 9)]
	[InlineData(3, 2, 1)]
	[InlineData(3, 1, 2)]
	public void OpponentRankFollowsTheLevelsBand(int level, int rank, int opponent)
	{
		Game.Launch();
		Game.Score.p_total_lank = rank;
		Game.Score.tittle_rock_vh = true;
		// Level 1 with rank 60 meets 59, one better. With rank 30, already better than that
		// level's range, it meets 60. Rank 1 on level 3 meets 2.
		Game.Do("click " + new[] { "easy", "normal", "hard", "varyhard" }[level], "wait 4");
		Assert.Equal(opponent, Game.Score.e_total_lank);
		Assert.Equal(opponent.ToString(), Game.Text("e_rank"));
	}

	[Fact]
	public void ShopShowsUnlockedShirtsAndWearsTheClickedOneOnly()
	{
		string prefs = Game.Launch();
		PlayerPrefs.SetInt("syatu02", 1);
		PlayerPrefs.SetInt("syatu03", 1);
		Game.Do("quit");
		Game.Launch(prefs);
		// syatu01 starts at 2 and shows soubi1. syatu03 set to 1 hides rock3, while rock4 and
		// rock10 stay.
		Assert.True(Game.Shown("soubi1"));
		Assert.False(Game.Shown("rock3"));
		Assert.True(Game.Shown("rock4") && Game.Shown("rock10"));
		// s_take4 on a locked shirt changes nothing. s_take3 sets syatu03 to 2 and drops syatu01
		// to 1, saves both at once, and the match shirt follows.
		Game.Do("click s_take4", "click s_take3");
		Assert.Equal("_material3", GameObject.Find("syatu_p").GetComponent<Renderer>().material.name);
		Assert.Equal(new[] { 1, 1, 2, 0 }, new[] { Game.Score.syatu01, Game.Score.syatu02, Game.Score.syatu03, Game.Score.syatu04 });
		Assert.True(Game.Shown("soubi3"));
		Assert.False(Game.Shown("soubi1"));
		Assert.Equal(2, PlayerPrefs.GetInt("syatu03"));
		Assert.Equal(1, PlayerPrefs.GetInt("syatu01"));
		Game.Do("click easy", "wait 4");
		Assert.Equal("_material3", GameObject.Find("syatu").GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void SoundButtonFlipsTheVolumeAndSavesIt()
	{
		string prefs = Game.Launch();
		Game.Do("click sound");
		// The first click turns volume 1 to 0, which persists across the relaunch. Clicking again
		// after the relaunch writes sound_sw 0.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Game.Shown("off_f"));
		Game.Do("quit");
		Game.Launch(prefs);
		Assert.Equal(0, AudioListener.volume);
		Game.Do("click sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("sound_sw"));
	}
}
