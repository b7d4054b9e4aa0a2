/*
 * Tests level missions: the texts for a stored mission tier, and completion as lines are scored.
 * They also check how finishing a level saves completed missions, submits achievements and scores,
 * raises the tier and updates the play stats. The Line helper stands in for a player's line by
 * naming the tricks, adding points and closing the line, and setting cont.trigger to 3 ends the
 * level.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionTests : Host
{
	/// <summary>
	/// Names the trick codes so the score sees the finished trick, adds the points to the running
	/// score, then closes the line.
	/// </summary>
	private static void Line(Level level, string tricks, float points)
	{
		NameTrick.GetNameTrick(tricks);
		level.score.curScore += points;
		level.score.LineEnd();
	}

	[Fact]
	public void Start_shows_the_current_tier_of_the_levels_missions()
	{
		// Tier 1 on Level_03 shows a two-trick target, a 320-point line, a 3200-point level score
		// and a tailwhip, with none of them ticked yet.
		PlayerPrefs.SetInt("LevelOnMission_Level_03", 1);
		Level level = new Level("Level_03");
		Engine.Frame();
		Assert.Equal("Backflip + Barspin ", level.mission.text[0].text);
		Assert.Equal("Do a line of 320 points", level.mission.text[1].text);
		Assert.Equal("Score 3200 points on the level", level.mission.text[2].text);
		Assert.Equal("Tailwhip ", level.mission.text[3].text);
		Assert.False(level.mission.checkBox[0].activeSelf);
	}

	[Fact]
	public void Lines_complete_missions_and_finishing_saves_them_and_raises_the_tier()
	{
		Player.check();
		// Completion flags for missions 0 to 5 alternate between Level_09 and Level_10, so they
		// are set on other levels and must not count for Level_01.
		for (int k = 0; k < 6; k++) PlayerPrefs.SetInt("CompleteMission_" + k + "_Level_" + (9 + k % 2).ToString("00"), 1);
		Level level = new Level("Level_01");
		Engine.Frame();
		Line(level, "3|2", 200);
		Assert.Equal(new[] { true, true, false, false }, level.score.completedOnGame);
		Assert.True(level.score.visualComplete.GetComponent<UICompletedMission>().open.gameObject.activeSelf);
		Line(level, "1|2", 1400);
		Assert.Equal(new[] { true, true, true, true }, level.score.completedOnGame);
		// Ending the level saves each mission index, submits an achievement, ticks the boxes and
		// sets the tier key to 1.
		level.cont.trigger = 3;
		Engine.Frame();
		for (int k = 0; k < 4; k++) Assert.Equal(1, PlayerPrefs.GetInt("CompleteMission_" + k + "_Level_01"));
		Assert.Contains("achievement:ACHIEVEMENT_ID_3", GooglePlayManager.Instance.submitted);
		Assert.True(level.mission.checkBox[3].activeSelf);
		// Turning the mission object off and on again must not throw.
		level.mission.gameObject.SetActive(false);
		level.mission.gameObject.SetActive(true);
		Assert.Empty(Engine.exceptions);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOnMission_Level_01"));

		level = new Level("Level_01");
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOnMission_Level_01"));
		// Generate clears every completion flag, and getGenTrick returns at least two codes joined
		// by bars.
		level.mission.Generate();
		Assert.All(level.mission.completedMission, done => Assert.False(done));
		Assert.Matches(new Regex(@"^\d+(\|\d+)+$"), level.mission.getGenTrick(5));
	}

	[Fact]
	public void Finishing_the_level_reports_and_counts_the_results_once()
	{
		Player.check();
		Level level = new Level("Level_01");
		Engine.Frame();
		Line(level, "0|4", 120);
		level.cont.trigger = 3;
		Engine.Frames(3);
		Assert.Contains("score:LEADERBOARD_KNUTENDORF:120", GooglePlayManager.Instance.submitted);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
		Assert.Equal(1, Stats.gamePlayed);
		Assert.Equal(120, Stats.totalScore);
		Assert.Equal(120, Stats.bestScore);
		Assert.Equal(0, PlayerPrefs.GetInt("ResetDeath"));
	}
}
