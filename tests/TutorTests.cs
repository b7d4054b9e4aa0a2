/*
 * Checks the tutorial driver on Level_07: its panel sequence, the objects it hides and restores,
 * how it ends, and that it removes itself once the tutorial flag reads 3. Build sets Tutor to 1
 * and wires six inactive panels and a gameplay object. It also adds one hud object that is hidden
 * at start and restored at the end, then wakes the tutor and runs a frame. Panels then advance
 * through ClickNext calls, timed frames and player moves.
 */
using UnityEngine;
using Xunit;

public class TutorTests : Host
{
	private Tutor Build(out Level level, out GameObject[] panels)
	{
		Player.check();
		PlayerPrefs.SetInt("Tutor", 1);
		level = new Level("Level_07", 700);
		Tutor tutor = Make<Tutor>();
		panels = new GameObject[6];
		for (int i = 0; i < 6; i++) panels[i] = Obj("panel" + i, null, false);
		tutor.rectTutor = panels;
		tutor.gamePlayRect = Obj("gamePlay", null, false);
		tutor.startDisableObjects = new[] { Obj("hud") };
		tutor.endTutorEnableObjects = new[] { tutor.startDisableObjects[0] };
		tutor.restart = level.restart;
		Wake(tutor);
		Engine.Frame();
		return tutor;
	}

	[Fact]
	public void Panels_advance_on_clicks_and_play_until_the_tutorial_ends()
	{
		Tutor tutor = Build(out Level level, out GameObject[] panels);
		Assert.True(panels[0].activeSelf);
		Assert.False(level.cont.R.gameObject.activeSelf);
		Assert.False(tutor.startDisableObjects[0].activeSelf);
		tutor.ClickNext(0);
		// After the first click, the tutor must reach panel 1 on its own within 370 frames.
		Engine.Frames(370);
		Assert.Equal(1, tutor.curRect);
		tutor.ClickNext(1);
		Assert.True(panels[2].activeSelf);
		Engine.Frame();
		// A jPositionTrick of 7 must close panel 2, and 90 frames later the tutor must be on panel
		// 3.
		level.cont.jPositionTrick = 7;
		Engine.Frame();
		Assert.False(panels[2].activeSelf);
		Engine.Frames(90);
		Assert.Equal(3, tutor.curRect);
		tutor.ClickNext(3);
		Input.heldKeys.Add(KeyCode.F);
		Engine.Frames(5);
		Input.heldKeys.Clear();
		Engine.Frame();
		Assert.False(panels[4].activeSelf);
		// Events are cleared here, so exactly one tutorial_complete is counted in the last 150
		// frames. Those frames must also set Tutor to 3 and restore the hud.
		UnityEngine.Analytics.Analytics.events.Clear();
		Engine.Frames(150);
		Assert.Single(UnityEngine.Analytics.Analytics.events, e => e == "tutorial_complete");
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));
		Assert.True(tutor.startDisableObjects[0].activeSelf);
	}

	[Fact]
	public void Skip_ends_the_tutorial_and_goes_back_to_the_menu()
	{
		Tutor tutor = Build(out Level level, out GameObject[] panels);
		// Skip must save Tutor as 3 and load Splash within one frame.
		tutor.Skip();
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void Without_the_tutorial_flag_the_tutor_removes_itself()
	{
		PlayerPrefs.SetInt("Tutor", 3);
		new Level("Level_07");
		Tutor tutor = Make<Tutor>();
		Wake(tutor);
		Engine.Frames(2);
		// The destroyed component compares false, and nothing may throw along the way.
		Assert.False(tutor);
		Assert.Empty(Engine.exceptions);
	}
}
