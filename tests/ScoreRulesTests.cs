/*
 * Checks scoring through a Level's score object: combo multipliers built from the trick array, the
 * line value LineEnd records, the bonus and line name a spin earns after a plain jump, and how
 * contest runs and the saved mission tier behave. Each test builds a fresh Level and runs at least
 * one engine frame before it touches score state. It then drives fields, methods or held keys
 * directly and asserts on the results.
 */
using UnityEngine;
using Xunit;

public class ScoreRulesTests : Host
{
	[Fact]
	public void The_combo_counts_the_spin_and_each_run_of_equal_moves()
	{
		Level level = new Level("Level_01");
		Engine.Frame();
		// Trick entries 3, 2, 2, 4 are expected to give a combo of 1.4, whose text starts with
		// X1.4.
		level.score.trick[0] = 3;
		level.score.trick[1] = 2;
		level.score.trick[2] = 2;
		level.score.trick[3] = 4;
		level.score.CheckCombo();
		Assert.Equal(1.4f, level.score.curCombo, 4);
		Assert.StartsWith("X1.4", level.score.comboText.text);
		// With curScore 100, LineEnd must store 140 in line[0], which is 100 times the 1.4 combo.
		level.score.curScore = 100;
		level.score.LineEnd();
		Assert.Equal(140, level.score.line[0], 3);
		// An all-zero trick array must reset the combo to 1 and empty its text.
		level.score.trick = new int[20];
		level.score.CheckCombo();
		Assert.Equal(1, level.score.curCombo);
		Assert.Equal(string.Empty, level.score.comboText.text);
	}

	[Fact]
	public void A_spin_after_a_plain_jump_gets_its_bonus_and_its_own_line()
	{
		Player.check();
		Level level = new Level("Level_01");
		Engine.Frames(5);
		level.TakeOff();
		Engine.Frames(10);
		level.Ground(true);
		Engine.Frames(2);
		Input.heldKeys.Add(KeyCode.F);
		Engine.Frames(5);
		Input.heldKeys.Clear();
		level.TakeOff();
		Engine.Frames(10);
		level.Ground(true);
		Engine.Frames(2);
		// Only the second jump is named. Its line value must equal countScore[2] times 90.
		Assert.Equal("360 + ", level.score.lineName[0]);
		Assert.Equal(level.score.countScore[2] * 90, level.score.line[0], 2);
	}

	[Fact]
	public void Contest_runs_complete_no_missions()
	{
		// ContestID 2 is set before the level loads. A 5000 line must still raise bestScore but
		// leave every completedOnGame flag false.
		PlayerPrefs.SetInt("ContestID", 2);
		Level level = new Level("Level_01");
		Engine.Frame();
		NameTrick.GetNameTrick("3|2");
		level.score.curScore = 5000;
		level.score.LineEnd();
		Assert.Equal(5000, level.score.bestScore);
		Assert.All(level.score.completedOnGame, done => Assert.False(done));
	}

	[Fact]
	public void The_mission_tier_stops_rising_at_two()
	{
		// The tier starts at 2 with missions 8 to 11 saved as complete, and the saved tier must
		// still read 2 after loading.
		PlayerPrefs.SetInt("LevelOnMission_Level_02", 2);
		for (int k = 8; k < 12; k++) PlayerPrefs.SetInt("CompleteMission_" + k + "_Level_02", 1);
		Level level = new Level("Level_02");
		Engine.Frame();
		Assert.All(level.mission.completedMission, done => Assert.True(done));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOnMission_Level_02"));
	}
}
