/*
 * Tests the player profile: creating and encrypting the save, loading it back and migrating an old
 * save file. It also covers buying with cash and gold, prizes, the NoMoney flag and the rank
 * thresholds. Player.check is the entry point each test calls first, and it is called again to
 * prove that values survive a reload.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Host
{
	[Fact]
	public void Check_creates_the_encrypted_profile_and_loads_it_back()
	{
		Player.check();
		// The saved profile must not contain the plain LOGIN tag, which shows it is written
		// encrypted.
		string saved = File.ReadAllText(Application.persistentDataPath + "/player.wl");
		Assert.DoesNotContain("<LOGIN>", saved);
		Assert.Equal(5000, Player.cash);
		Assert.Equal(100, Player.GetCurrentStrength());
		// A 2-gold purchase from the starting 5 is saved, so zeroing the fields and checking again
		// restores 5000 cash and 3 gold.
		Assert.True(Player.buyItemByGold(2));
		Player.cash = 0;
		Player.gold = 0;
		Player.check();
		Assert.Equal("Rider", Player.login);
		Assert.Equal(5000, Player.cash);
		Assert.Equal(3, Player.gold);
		Assert.True(Player.checkBArticle("610"));
	}

	[Fact]
	public void An_old_profile_is_migrated_with_its_money_gold_and_articles()
	{
		// An old encrypted player.kod is read on check. The empty entry between the bars is
		// dropped, and default articles follow the migrated ones.
		File.WriteAllText(Application.persistentDataPath + "/player.kod", Crypt.Encrypt("<data><countMoney>1234</countMoney><countGolden>7</countGolden><barticle>20||30</barticle></data>"));
		Player.check();
		Assert.Equal(1234, Player.cash);
		Assert.Equal(7, Player.gold);
		Assert.StartsWith("20|30|10|", Player.getStringBArticle());
	}

	[Fact]
	public void The_wallet_and_profile_panels_show_purchases_rating_and_rank()
	{
		Player.check();
		Assert.True(Player.buyItemByCash(4000));
		Assert.True(Player.addBArticle("20"));
		UIMoney money = Make<UIMoney>();
		money.cashText = Text();
		money.goldText = Text();
		UIMenuProfile profile = Make<UIMenuProfile>();
		profile.login = Text();
		profile.rating = Text();
		profile.rank = Text();
		profile.ratingLine = Obj("line").AddComponent<Image>();
		Wake(money, profile);
		Engine.Frame();
		Assert.Equal("1000", money.cashText.text);
		Assert.Equal("5", money.goldText.text);
		Assert.Equal("400", profile.rating.text);
		Assert.Equal("Noob", profile.rank.text);
		Assert.Equal(0.05f, profile.ratingLine.fillAmount, 3);
		Assert.Equal(100, Player.GetCurrentStrength());
		Player.changeBikeStatus(30);
		Assert.Equal(70, Player.GetCurrentStrength());
		// Clearing the article list in memory and checking again reloads the bought article from
		// the save.
		Player.bArticle = new UnityScript.Lang.Array();
		Player.check();
		Assert.True(Player.checkBArticle("20"));
	}

	[Fact]
	public void A_negative_price_pays_a_prize_doubled_with_DoubleCash_and_too_little_money_raises_NoMoney()
	{
		Player.check();
		// A negative price adds cash without raising the rating. With DoubleCash stored as
		// encrypted yes, the same 500 prize pays 1000.
		Assert.True(Player.buyItemByCash(-500));
		Assert.Equal(5500, Player.cash);
		Assert.Equal(0, Player.raiting);
		PlayerPrefs.SetString("DoubleCash", Crypt.Encrypt("yes"));
		Player.buyItemByCash(-500);
		Assert.Equal(6500, Player.cash);
		// Failed purchases leave cash unchanged and set NoMoney to 1.
		Assert.False(Player.buyItemByCash(7000));
		Assert.False(Player.buyItemByGold(6));
		Assert.Equal(6500, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("NoMoney"));
	}

	[Theory]
	[InlineData(7999, "Noob")]
	[InlineData(8000, "Beginner")]
	[InlineData(199999, "Pre-Intermediate")]
	[InlineData(999999, "Professional")]
	[InlineData(1000000, "Legend")]
	public void The_rank_changes_at_its_threshold(int raiting, string rank)
	{
		Player.check();
		Player.raiting = raiting;
		Assert.Equal(rank, Player.getRank());
	}
}
