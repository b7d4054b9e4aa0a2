/*
 * Checks how bar-joined trick codes become names. A leading 3 or 1 names its own move and a
 * leading 0 adds nothing, while consecutive equal codes fold into one name with a count word. The
 * last named trick can be read back either upper-cased and split by line breaks for the game
 * screen, or joined by plus signs.
 */
using Xunit;

public class NameTrickTests : Host
{
	[Fact]
	public void Names_a_stored_trick_in_both_forms()
	{
		Assert.Equal("360 + Double barspin + Tailwhip + ", NameTrick.GetNameTrick("3|2|2|4"));
		NameTrick.GetNameTrick("3|4|4");
		Assert.Equal("360 \nDOUBLE TAILWHIP \n", NameTrick.NamedTrickOnGame());
		Assert.Equal("360 + Double tailwhip + ", NameTrick.NamedTrick());
	}

	[Theory]
	[InlineData("0|4|4|4", "Triple tailwhip + ")]
	[InlineData("0|2|2|2|2|2", "Insane barspin + ")]
	[InlineData("0|4|4|41|41", "Double tailwhip + Double oppo tailwhip + ")]
	[InlineData("1|4|1|4", "Backflip + Tailwhip + X-up + Tailwhip + ")]
	[InlineData("0|1|1|1|1|1|2|2|2|2", "X-up + X-up + X-up + X-up + X-up + Quad barspin + ")]
	public void A_run_of_equal_spins_is_named_once_and_another_move_starts_a_new_run(string codes, string name)
	{
		Assert.Equal(name, NameTrick.GetNameTrick(codes));
	}
}
