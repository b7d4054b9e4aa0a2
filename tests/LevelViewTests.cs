/*
 * Tests the in-level view scripts against a level built by the Level helper. They cover the bike
 * follower and wheel mesh, the time scale while airborne, and the rider setup that moves onto the
 * bike and hands its IK rig to the trick component. They also cover the mission icons, the
 * completion popup and the pause panels for contests and the trick guide. Each test builds objects
 * with Make or Obj, runs their startup with Wake, and then steps frames with Engine until it
 * reaches the state it checks.
 */
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelViewTests : Host
{
	[Fact]
	public void Time_slows_in_the_air_and_the_wheels_and_camera_follow_the_bike()
	{
		Player.check();
		Level level = new Level("Level_01");
		TargetBike target = Make<TargetBike>();
		Wake(target);
		// After one frame the target is expected to sit at the rigidbody position, and the rear
		// wheel mesh to have turned 36 degrees about z.
		level.cont.rbody.position = new Vector3(3, 2, 1);
		Engine.Frame();
		Assert.Equal(36, level.body.WRmesh.localEulerAngles.z, 2);
		Assert.Equal(new Vector3(3, 2, 1), target.transform.position);
		// Twenty frames in the air bring the time scale down to 0.9, and twenty more on the ground
		// bring it back to 1.
		level.Ground(false);
		Engine.Frames(20);
		Assert.Equal(0.9f, Time.timeScale, 3);
		level.Ground(true);
		Engine.Frames(20);
		Assert.Equal(1f, Time.timeScale, 3);
	}

	[Fact]
	public void The_rider_moves_onto_the_bike_and_switches_to_the_trick_rig()
	{
		Player.check();
		Level level = new Level("Level_01");
		SetCharacter character = Make<SetCharacter>();
		character.trickIK = Obj("TrickRider").AddComponent<BipedIK>();
		character.startAnim = Make<BipedIK>("StartRider").transform;
		character.camFirst = Obj("Camera");
		character.localPosAnim = new Vector3(0, 1, 0);
		Wake(character, character.startAnim);
		Engine.Frame();
		Assert.Equal(level.cont.rbody, character.startAnim.parent);
		Assert.Equal(new Vector3(0, 1, 0), character.trickIK.transform.localPosition);
		Assert.Equal(character.camFirst, level.cont.camObj);
		// After 60 more frames the trick component holds the trick rig in both its IK slots, and
		// the setup script has disabled itself.
		Engine.Frames(60);
		Assert.Same(character.trickIK, level.trick.IK2);
		Assert.Same(character.trickIK, level.trick.tailwhip.IK);
		Assert.False(character.enabled);
	}

	[Fact]
	public void The_mission_icons_and_popup_show_what_is_done()
	{
		Player.check();
		Level level = new Level("Level_01");
		// Only mission 2 is marked done in this game, so its icon is drawn at full alpha while the
		// other three stay at 0.3.
		level.score.completedOnGame[2] = true;
		UICheckMission icons = Make<UICheckMission>();
		icons.script = level.mission;
		icons.scr = level.score;
		icons.img = new Image[4];
		for (int i = 0; i < 4; i++) icons.img[i] = Obj("icon" + i).AddComponent<Image>();
		Wake(icons);
		Assert.Equal(new[] { 0.3f, 0.3f, 1f, 0.3f }, System.Array.ConvertAll(icons.img, img => img.color.a));

		UICompletedMission popup = Make<UICompletedMission>();
		// Both animation objects start inactive. The popup activates open at once and close only
		// on the 70th frame, so after 69 frames close is still off.
		popup.open = Obj("open", null, false).AddComponent<AnimManager>();
		popup.close = Obj("close", null, false).AddComponent<AnimManager>();
		Wake(popup);
		Assert.True(popup.open.gameObject.activeSelf);
		Engine.Frames(69);
		Assert.False(popup.close.gameObject.activeSelf);
		Engine.Frame();
		Assert.True(popup.close.gameObject.activeSelf);
	}

	[Fact]
	public void The_pause_shows_the_contest_and_the_trick_guide()
	{
		PlayerPrefs.SetInt("ContestID", 4);
		PlayerPrefs.SetInt("Launguage", 1);
		PlayerPrefs.SetInt("Contest_4_PROGRESS", 2);
		PlayerPrefs.SetInt("Contest_4_TARGET", 5000);
		UIPauseContest pause = Make<UIPauseContest>();
		pause.typeContest = Text();
		pause.infoContest = Text();
		Wake(pause);
		Engine.Frame();
		Assert.Equal("Contest", pause.typeContest.text);
		Assert.Equal("Semifinal\nYour target: 5000 scores", pause.infoContest.text);

		// With GameControllers set to 1, closing a trick is expected to show the second guide
		// object and switch on the fifth child of that trick's entry.
		PlayerPrefs.SetInt("GameControllers", 1);
		UIClosedTrickPause guide = Make<UIClosedTrickPause>();
		guide.guideObj = new[] { Obj("tilt", null, false), Obj("sticks", null, false) };
		guide.content = Obj("content").transform;
		Transform entry = Obj("trick0", guide.content).transform;
		for (int i = 0; i < 5; i++) Obj("part" + i, entry, false);
		guide.Open();
		guide.CloseTrick(0);
		Assert.True(guide.guideObj[1].activeSelf);
		Assert.True(entry.GetChild(4).gameObject.activeSelf);
	}
}
