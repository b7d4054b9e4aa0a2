/*
 * Tests the crash flow: the second-chance panel, resuming with gold, plain restarts, ads, going
 * back to the menu, bike damage and the crash window's score count-up. Crash drives a level into a
 * crash landing. Next and new Level rebuild a scene after a script loads it, because the host
 * builds scenes only when asked. Resumed runs are checked for score, best score, missions, energy,
 * frame and play count, against the values set before buying.
 */
using UnityEngine;
using Xunit;

public class RestartTests : Host
{
	/// <summary>
	/// Starts Level_01, lets it settle for 30 frames, takes off with trick 4 selected, spends
	/// airFrames in the air and lands. The helper then expects the second-chance panel to be
	/// showing.
	/// </summary>
	private Level Crash(int airFrames = 10)
	{
		Player.check();
		Level level = new Level("Level_01");
		Engine.Frames(30);
		level.cont.num_trick = level.cont.jPositionTrick = 4;
		level.TakeOff();
		Engine.Frames(airFrames);
		level.Ground(true);
		Engine.Frames(2);
		Assert.True(level.secondChance.gameObject.activeSelf);
		return level;
	}

	[Fact]
	public void A_second_chance_with_gold_reloads_the_level_and_resumes_the_run()
	{
		Level level = Crash();
		level.score.curScore = 400;
		level.score.bestScore = 250;
		level.score.completedOnGame[1] = true;
		level.cont.E.difEnergy = 42;
		int frame = level.cont.currentFrame;
		// The second chance costs 2 of the 5 gold, and the controller is destroyed on the next
		// frame as the level reloads.
		level.restart.BuyGoldSecondChance();
		Assert.Equal(3, Player.gold);
		Engine.Frame();
		Assert.False(level.cont);

		level = new Level("Level_01");
		Engine.Frame();
		// After this single frame the rebuilt controller is expected to stand 6 frames past the
		// saved frame.
		Assert.Equal(frame + 5 + 1, level.cont.currentFrame);
		Assert.Equal(400, level.score.curScore);
		Assert.Equal(250, level.score.bestScore);
		Assert.Equal(new[] { false, true, false, false }, level.score.completedOnGame);
		Assert.Equal(42, level.cont.E.difEnergy, 0);
		// Resuming counts as the same game, so the play count stays 1.
		Assert.Equal(1, Stats.gamePlayed);
	}

	/// <summary>The frame in which a script loads a scene ends; the host builds that scene's objects.</summary>
	private static Level Next(string scene)
	{
		Engine.Frame();
		Level level = new Level(scene);
		Engine.Frame();
		return level;
	}

	[Fact]
	public void The_resumed_score_stands_as_a_closed_line()
	{
		Level level = Crash();
		// The values are floored before buying so they can be compared with the restored run.
		float resumed = Mathf.Floor(level.score.curScore), best = Mathf.Floor(level.score.bestScore);
		level.restart.BuyGoldSecondChance();
		level = Next("Level_01");
		level.score.trick[0] = 3;
		level.score.trick[1] = 4;
		level.score.CheckCombo();
		NameTrick.GetNameTrick("3|4");
		level.score.curScore += 10;
		level.score.LineEnd();
		// A 10-point line with the tricks 3 and 4 is scored as 12 in line slot 1 and added on top
		// of the resumed score, and the best score stays at the resumed best.
		Assert.Equal(12, level.score.line[1], 3);
		Assert.Equal(resumed + 12, level.score.curScore, 3);
		Assert.Equal(best, level.score.bestScore);
	}

	[Fact]
	public void A_plain_restart_or_the_way_back_to_the_menu_starts_a_new_run()
	{
		Level level = Crash();
		level.restart.BuyGoldSecondChance();
		level = Next("Level_01");
		// A plain restart, the ad and the way back to the menu each start a new game: the score is
		// cleared and the play count rises.
		level.restart.RestartLevel();
		level = Next("Level_01");
		Assert.Equal(0, level.score.curScore);
		Assert.Equal(2, Stats.gamePlayed);
		level.restart.ShowAd();
		level = Next("Level_01");
		level.restart.BackInMenu();
		level = Next("Level_05");
		Assert.Equal(0, level.score.curScore);
		Assert.Equal(3, Stats.gamePlayed);
	}

	[Fact]
	public void The_crash_panel_counts_down_and_offers_gold_only_with_two()
	{
		Player.check();
		// Spending 4 leaves 1 gold, so the gold button is disabled while the ad button stays
		// enabled. The countdown starts at 10, and after 500 frames the crash window shows.
		Player.buyItemByGold(4);
		Level level = Crash();
		Engine.Frame();
		Assert.False(level.secondChance.btnGold.interactable);
		Assert.True(level.secondChance.btnAds.interactable);
		Assert.Equal("10", level.secondChance.txt.text);
		Engine.Frames(500);
		Assert.True(level.secondChance.crashedWindow.activeSelf);
		// Watching the ad reloads Level_01 and sets ResetDeath to 1.
		level.restart.ShowAd();
		Engine.Frames(2);
		Assert.Equal("Level_01", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("ResetDeath"));
	}

	[Fact]
	public void Restart_damages_the_bike_and_a_broken_bike_goes_back_to_the_menu()
	{
		Level level = Crash();
		// A restart takes 10 off the bike's strength. Once BIKE_1 holds the encrypted value set
		// below, restarting instead loads the splash with Level_00 stored for it.
		level.restart.RestartLevel();
		Assert.Equal(90, Player.GetCurrentStrength());
		Engine.Frame();
		Assert.Equal("Level_01", Application.loadedLevelName);
		PlayerPrefs.SetString("BIKE_1", Crypt.Encrypt("1"));
		level = new Level("Level_01");
		level.restart.RestartLevel();
		Engine.Frame();
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal("Level_00", PlayerPrefs.GetString("LevelForLoad"));
	}

	[Fact]
	public void The_crash_window_counts_the_runs_score_up()
	{
		Level level = Crash(7);
		string total = Mathf.Floor(level.score.curScore).ToString();
		Assert.NotEqual("0", total);
		GameObject window = level.secondChance.crashedWindow;
		// Frames run until the crash window appears, capped at 600.
		for (int i = 0; i < 600 && !window.activeSelf; i++) Engine.Frame();
		UICrash crash = window.GetComponent<UICrash>();
		// One frame after the window appears, the shown score still differs from the total, and
		// sixty frames later it has counted up to it.
		Engine.Frame();
		Assert.NotEqual(total, crash.scr.text);
		Engine.Frames(60);
		Assert.Equal(total, crash.scr.text);
	}
}
