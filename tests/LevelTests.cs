/*
 * Rides a level through Level and the Engine's frames and checks the trick logic at fixed frame
 * counts: spins charged with F held, take-off arming them, energy use, tailwhips, barspins, x-ups
 * and decades, a crash on landing, and the scoring of a line. A trick is chosen by writing the
 * same number to num_trick and jPositionTrick. TakeOff and Ground(true) move the rider into the
 * air and back onto the ground.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Host
{
	/// <summary>
	/// Creates the level after Player.check and runs five frames before the test touches the rider.
	/// </summary>
	private Level Ride(string scene = "Level_01")
	{
		Player.check();
		Level level = new Level(scene);
		Engine.Frames(5);
		return level;
	}

	[Fact]
	public void Holding_F_charges_a_720_and_leaving_the_ground_arms_it()
	{
		Level level = Ride();
		// Ten frames of F charge a 360. Sixty frames fill the gauge to 1 and reach 720.
		Input.heldKeys.Add(KeyCode.F);
		Engine.Frames(10);
		Assert.Equal("360", level.check.text[0].text);
		Engine.Frames(50);
		Assert.Equal(1f, level.check.image.fillAmount);
		Assert.Equal("720", level.check.text[0].text);
		Input.heldKeys.Clear();
		// With a transfer angle of 30, the armed spin is 720 + 30 = 750 degrees, and speed_spin_h
		// is 750 / 360 * 6 = 12.5.
		level.cont.transfer_angle = 30;
		level.TakeOff();
		Assert.Equal(120, level.cont.num_spin);
		Assert.Equal(750, level.cont.angle_spin_h);
		Assert.Equal(750f / 360 * 6, level.cont.speed_spin_h, 3);
		Assert.False(level.check.image.gameObject.activeSelf);
	}

	[Fact]
	public void A_360_in_the_air_turns_the_bike_and_charges_its_energy_once()
	{
		Level level = Ride();
		// Regeneration is turned off, so difEnergy shows only what the spin drew: 80.
		level.cont.E.speedRegen = 0;
		Input.heldKeys.Add(KeyCode.F);
		Engine.Frames(5);
		Input.heldKeys.Clear();
		level.TakeOff();
		Assert.Equal(12, level.cont.num_spin);
		Quaternion before = level.cont.rbody.localRotation;
		Engine.Frames(30);
		Assert.Equal(80, level.cont.E.difEnergy);
		Assert.True(Quaternion.Angle(before, level.cont.rbody.localRotation) > 10);
	}

	[Fact]
	public void A_tailwhip_drives_the_rider_and_landing_during_it_is_a_crash()
	{
		Level level = Ride();
		// Input 4 is expected to become trick 6, the tailwhip, in the trick code.
		level.cont.num_trick = level.cont.jPositionTrick = 4;
		level.TakeOff();
		Engine.Frame();
		Assert.Equal(6, level.trick.trick);
		Engine.Frames(5);
		Assert.Equal(90, level.cont.E.difEnergy, 0);
		Assert.True(level.trick.angleTw > 0);
		Assert.NotNull(level.ik.solvers.rightHand.target);
		// Landing while the tailwhip is still running must kill the rider and show the
		// second-chance offer.
		level.Ground(true);
		Engine.Frames(2);
		Assert.True(level.cont.dead.death);
		Assert.True(level.secondChance.gameObject.activeSelf);
	}

	[Fact]
	public void Each_barspin_of_a_ride_ends_in_the_air_and_lands_clean()
	{
		Level level = Ride();
		for (int jump = 0; jump < 2; jump++)
		{
			level.cont.num_trick = level.cont.jPositionTrick = 2;
			level.TakeOff();
			Engine.Frames(5);
			// The input is released and up to 200 frames are allowed for the barspin to finish in
			// the air. Because lineName is indexed by jump, each jump must add its own entry.
			level.cont.num_trick = level.cont.jPositionTrick = 0;
			for (int i = 0; i < 200 && level.trick.trick != 0; i++) Engine.Frame();
			Assert.Equal(0, level.trick.trick);
			Engine.Frames(20);
			level.Ground(true);
			Engine.Frames(5);
			Assert.Equal("Barspin + ", level.score.lineName[jump]);
			Assert.False(level.cont.dead.death);
		}
	}

	[Fact]
	public void An_x_up_released_past_its_turn_ends_and_the_next_one_charges_again()
	{
		Level level = Ride();
		level.cont.num_trick = level.cont.jPositionTrick = 1;
		level.TakeOff();
		Engine.Frames(20);
		// Releasing the x-up after 20 frames must end it within the next 20.
		level.cont.num_trick = level.cont.jPositionTrick = 0;
		Engine.Frames(20);
		Assert.Equal(0, level.trick.trick);
		float energy = level.cont.E.difEnergy;
		// A new x-up must start at once and draw more than 5 energy within two frames.
		level.cont.num_trick = level.cont.jPositionTrick = 1;
		Engine.Frames(2);
		Assert.Equal(1, level.trick.trick);
		Assert.True(level.cont.E.difEnergy < energy - 5);
	}

	[Fact]
	public void A_held_decade_on_the_mirrored_stance_charges_its_second_turn()
	{
		Level level = Ride();
		// Uses the mirrored stance, with standLeg set to 2.
		level.cont.standLeg = 2;
		level.cont.num_trick = level.cont.jPositionTrick = 13;
		level.TakeOff();
		Engine.Frame();
		float energy = level.cont.E.difEnergy;
		// After 70 frames the decade must still be running and have drawn energy.
		Engine.Frames(70);
		Assert.Equal(13, level.trick.trick);
		Assert.True(level.cont.E.difEnergy < energy);
	}

	[Fact]
	public void A_held_tailwhip_scores_and_landing_closes_the_line()
	{
		Level level = Ride();
		level.cont.num_trick = level.cont.jPositionTrick = 4;
		level.TakeOff();
		Engine.Frames(5);
		level.cont.num_trick = level.cont.jPositionTrick = 0;
		// Even though the input is released right after take-off, the score and the "TAILWHIP \n"
		// label must already be there.
		Assert.True(level.score.curScore > 0);
		Assert.Equal("TAILWHIP \n", level.score.text.text);
		for (int i = 0; i < 200 && level.trick.trick != 0; i++) Engine.Frame();
		Assert.Equal(0, level.trick.trick);
		Engine.Frames(20);
		float air = level.score.curScore;
		level.Ground(true);
		Engine.Frames(2);
		Assert.Equal("Tailwhip + ", level.score.lineName[0]);
		// Landing closes the line: line[0] equals the air score within two decimals, it becomes
		// bestScore, and scre shows its floor.
		Assert.Equal(air, level.score.line[0], 2);
		Assert.Equal(level.score.line[0], level.score.bestScore);
		Assert.Equal(Mathf.Floor(air).ToString(), level.score.scre.text);
		Assert.False(level.cont.dead.death);
	}
}
