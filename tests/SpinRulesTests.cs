/*
 * Checks how a spin charged by held keys or joysticks becomes num_spin on take-off. This covers
 * the energy it needs, the LOW ENERGY! message, speed capping, fatal landings and sideways
 * landings. Charge is the shared setup. Before the first frame it fixes the energy pool, turns off
 * regeneration and sets both flip costs to 20, so each test starts from a known budget. It then
 * holds one key for the given frames, releases it and takes off.
 */
using UnityEngine;
using Xunit;

public class SpinRulesTests : Host
{
	private Level Charge(KeyCode key, int frames, float energy)
	{
		Player.check();
		Level level = new Level("Level_01");
		level.cont.E.difEnergy = energy;
		level.cont.E.speedRegen = 0;
		// With both costs at 20, the one-and-a-half rule in the test name puts the double-flip
		// threshold at 30.
		level.trick.flip.energy = level.trick.frontflip.energy = 20;
		Engine.Frame();
		Input.heldKeys.Add(key);
		Engine.Frames(frames);
		Input.heldKeys.Clear();
		level.TakeOff();
		return level;
	}

	[Fact]
	public void A_double_flip_needs_one_and_a_half_times_the_flip_energy()
	{
		// Held for 60 frames, G fails with 15 energy and gives num_spin 100 with 30.
		Level level = Charge(KeyCode.G, 60, 15);
		Assert.Equal(0, level.cont.num_spin);
		Assert.Equal("LOW ENERGY!", level.check.text[0].text);
		level = Charge(KeyCode.G, 60, 30);
		Assert.Equal(100, level.cont.num_spin);
		// A failed E charge must leave difEnergy at 25, so nothing is spent.
		level = Charge(KeyCode.E, 60, 25);
		Assert.Equal(0, level.cont.num_spin);
		Assert.Equal(25, level.cont.E.difEnergy);
	}

	[Fact]
	public void Low_energy_shows_only_for_the_charge_that_lacks_it()
	{
		// The short G charge with 5 energy shows LOW ENERGY!. After landing and a refill to 100,
		// an F charge must replace the text with 360 and give num_spin 12.
		Level level = Charge(KeyCode.G, 5, 5);
		Assert.Equal(0, level.cont.num_spin);
		Assert.Equal("LOW ENERGY!", level.check.text[0].text);
		level.Ground(true);
		level.cont.E.difEnergy = 100;
		Engine.Frame();
		Input.heldKeys.Add(KeyCode.F);
		Engine.Frames(5);
		Input.heldKeys.Clear();
		level.TakeOff();
		Assert.Equal(12, level.cont.num_spin);
		Assert.Equal("360", level.check.text[0].text);
	}

	[Fact]
	public void A_too_fast_double_frontflip_is_capped_and_its_landing_is_fatal()
	{
		// A 60-frame E charge with 100 energy is expected to give num_spin 110 and a vertical spin
		// speed capped at -7. Landing it five frames later must kill the player.
		Level level = Charge(KeyCode.E, 60, 100);
		Assert.Equal(110, level.cont.num_spin);
		Assert.Equal(-7, level.cont.speed_spin_v);
		Engine.Frames(5);
		level.Ground(true);
		Engine.Frames(2);
		Assert.True(level.cont.dead.death);
	}

	[Fact]
	public void A_backflip_landing_sideways_spins_about_y_alone()
	{
		Level level = Charge(KeyCode.G, 5, 100);
		// A landing angle just past 180 is set before the frames run. The model's up axis must
		// then stay within half a degree of world up.
		level.cont.angle_landing = 180.1f;
		Assert.Equal(10, level.cont.num_spin);
		Engine.Frames(10);
		Vector3 up = level.spin.testTransform.localRotation * Vector3.up;
		Assert.True(Vector3.Angle(Vector3.up, up) < 0.5f);
	}

	[Fact]
	public void Both_joysticks_charge_a_flip_and_the_stance_decides_which_way_B_spins()
	{
		Player.check();
		Level level = new Level("Level_01");
		Engine.Frame();
		// Both sticks pulled down must read as backflip. Centring them on the next frame releases
		// num_spin 10.
		level.cont.L.JoystickPosition = level.cont.R.JoystickPosition = new Vector2(0, -1);
		Engine.Frames(5);
		Assert.Equal("backflip", level.check.text[0].text);
		level.cont.L.JoystickPosition = level.cont.R.JoystickPosition = Vector2.zero;
		Engine.Frame();
		Assert.Equal(10, level.cont.num_spin);

		level = new Level("Level_01");
		// With standLeg 2, B must show opposite 360 and give the same num_spin 12 as F.
		level.cont.standLeg = 2;
		Engine.Frame();
		Input.heldKeys.Add(KeyCode.B);
		Engine.Frames(5);
		Assert.Equal("opposite 360", level.check.text[0].text);
		Input.heldKeys.Clear();
		level.TakeOff();
		Assert.Equal(12, level.cont.num_spin);
	}
}
