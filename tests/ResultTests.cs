/*
 * Result-scene tests that set score fields for a finished match, load the result scene directly
 * through Finish, then check the rank change, win and loss counts, the shirt unlock popup and the
 * level that next picks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultTests
{
	/// <summary>Ends a match on the given level as tt_main.game_set does and opens the result.</summary>
	static score Finish(int level, int rank, int opponent, bool lost, int wins = 4)
	{
		Game.Launch();
		score s = Game.Score;
		s.pl_level = level;
		s.p_total_lank = rank;
		s.e_total_lank = opponent;
		s.syouri = wins;
		s.katimake = lost;
		s.p_tensu = lost ? 2 : 5;
		s.e_tensu = lost ? 5 : 2;
		SceneManager.LoadScene("result");
		Game.Do("wait 0.1");
		return s;
	}

	[Theory]
	[InlineData(1, 150, 119, 119)]  // a win on a harder level jumps to its band's top
	[InlineData(2, 100, 59, 59)]
	[InlineData(3, 40, 9, 9)]
	[InlineData(0, 150, 149, 149)]  // otherwise one better while worse than the opponent
	[InlineData(0, 100, 120, 100)]  // and no change when already better
	[InlineData(3, 1, 2, 1)]        // rank 1 stays
	public void AWinImprovesTheRankByTheLevelsRule(int level, int rank, int opponent, int after)
	{
		// Level 1, rank 150 against 119: the win sets the rank to 119 and the rank animator runs.
		// Level 0 at 100 against 120 keeps 100, and the animator stays off.
		score s = Finish(level, rank, opponent, false);
		Assert.Equal(after, s.p_total_lank);
		Assert.Equal(after, PlayerPrefs.GetInt("p_total_lank"));
		Assert.Equal(after + "", Game.Text("rank"));
		Assert.Equal(rank != after, GameObject.Find("rank_anim").GetComponent<Animator>().enabled);
		Assert.Equal(5, s.syouri);
		Assert.True(Game.Shown("won"));
		// next and tittle appear within 2.6 s, or within 1.1 s when the rank stays at 1.
		Assert.True(Game.Until(() => Game.Shown("next") && Game.Shown("tittle"), rank == 1 ? 1.1f : 2.6f));
	}

	[Fact]
	public void ALossCountsOnlyTheLoss()
	{
		score s = Finish(2, 50, 49, true);
		Assert.Equal(50, s.p_total_lank);
		Assert.Equal(1, PlayerPrefs.GetInt("hai"));
		Assert.Equal(4, s.syouri);
		Assert.True(Game.Shown("lose"));
		Assert.False(Game.Shown("rank_old"));
		Assert.Equal("1", Game.Text("hai_j"));
		Assert.True(Game.Until(() => Game.Shown("next"), 1.1f));
	}

	[Theory]
	[InlineData(0, "syatu02")]
	[InlineData(79, "syatu10")]
	[InlineData(4, null)]
	public void AWinningMilestoneUnlocksAShirtWithAPrizePopup(int wins, string shirt)
	{
		score s = Finish(0, 150, 149, false, wins);
		if (shirt != null)
		{
			// This win takes syouri from 0 to 1 and from 79 to 80, unlocking syatu02 and syatu10.
			// From 4 to 5 unlocks nothing. The popup keeps next hidden until kosu_ok.
			Assert.Equal(1, (int)typeof(score).GetField(shirt).GetValue(s));
			Assert.Equal(1, PlayerPrefs.GetInt(shirt));
			Assert.True(Game.Until(() => Game.Shown("kosu"), 2.6f));
			Assert.False(Game.Shown("next"));
			Game.Do("click kosu_ok", "wait 1.1");
			Assert.False(Game.Shown("kosu"));
		}
		else Assert.False(Game.Until(() => Game.Shown("kosu"), 2.6f));
		Assert.True(Game.Shown("next"));
		Assert.Equal(0, s.syatu03);
	}

	[Theory]
	[InlineData(150, 0)]
	[InlineData(75, 1)]
	[InlineData(30, 2)]
	[InlineData(5, 3)]
	public void NextPicksTheLevelFromTheRankBand(int rank, int level)
	{
		// A loss leaves the rank unchanged. The finished level differs from the expected one, so
		// next must set it: rank 75 picks 1, 30 picks 2 and 5 picks 3.
		Finish(level == 0 ? 3 : 0, rank, rank + 1, true);
		Assert.True(Game.Until(() => Game.Shown("next"), 1.1f));
		Game.Do("click next", "wait 4");
		Assert.Equal(level, Game.Score.pl_level);
		Assert.Equal("main", Host.scene);
	}
}
