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
}
