using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests : Host
{
	[Fact]
	public void Check_creates_the_encrypted_profile_and_loads_it_back()
	{
		Player.check();
		string saved = File.ReadAllText(Application.persistentDataPath + "/player.wl");
		Assert.DoesNotContain("<LOGIN>", saved);
		Assert.Equal(5000, Player.cash);
		Assert.True(Player.buyItemByGold(2));
		Player.cash = 0;
		Player.gold = 0;
		Player.check();
		Assert.Equal("Rider", Player.login);
		Assert.Equal(5000, Player.cash);
		Assert.Equal(3, Player.gold);
		Assert.True(Player.checkBArticle("610"));
	}
}
