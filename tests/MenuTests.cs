/*
 * Tests the menu scripts that sit around the player profile: bike repair pricing, rank and rating
 * popups, the no-money popup, settings, timed offers and the room list. The last test covers a
 * batch of small handlers for links, tabs, masks, the paint room, slides and the present
 * animation. Most tests first set up cash, gold, strength or PlayerPrefs keys, then wake the
 * script and step a frame before reading the objects it switched.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
	/// <summary>
	/// Damages the bike by 100 minus strength and spends 5000 minus cash from the 5000 starting
	/// cash, so Repairs(40, 2000) gives strength 40 and 2000 cash. It then wakes a repair panel
	/// with its button, cost text, fill image and an inactive done window.
	/// </summary>
	private UIRepair Repairs(int strength, int cash)
	{
		Player.check();
		Player.changeBikeStatus(100 - strength);
		Player.buyItemByCash(5000 - cash);
		UIRepair repair = Make<UIRepair>();
		repair.btn = Obj("repair").AddComponent<Button>();
		repair.costRepair = Text();
		repair.fillIndicator = Obj("fill").AddComponent<Image>();
		repair.disableAnimWindow = Obj("done", null, false);
		Wake(repair);
		return repair;
	}

	[Fact]
	public void Repair_costs_by_strength_and_is_paid_once()
	{
		// At strength 40 the repair costs 567. Paying it restores strength to 100, shows a cost of
		// 0, disables the button and shows the done window.
		UIRepair repair = Repairs(40, 2000);
		Assert.Equal("567", repair.costRepair.text);
		repair.Repair();
		Assert.Equal(2000 - 567, Player.cash);
		Assert.Equal(100, Player.GetCurrentStrength());
		Assert.Equal("0", repair.costRepair.text);
		Assert.False(repair.btn.interactable);
		Assert.True(repair.disableAnimWindow.activeSelf);
	}

	[Fact]
	public void Repair_with_just_enough_cash_raises_no_money_flag()
	{
		// 600 cash covers the 567 cost and leaves 33, and no NoMoney flag is set.
		Repairs(40, 600).Repair();
		Assert.Equal(33, Player.cash);
		Assert.False(PlayerPrefs.HasKey("NoMoney"));
	}

	[Fact]
	public void Repair_cost_restarts_at_half_strength()
	{
		// Strength 50 costs 850 while strength 40 costs 567, so the cost does not simply rise with
		// damage.
		Assert.Equal("850", Repairs(50, 2000).costRepair.text);
	}

	[Fact]
	public void A_new_rank_pops_up_once_with_its_prize_and_rating_and_no_money_popups_show()
	{
		Player.check();
		UICheckRang rank = Make<UICheckRang>();
		rank.objectNewRang = Obj("newRank", null, false);
		// The rank popup's parts are reached by index: the fourth child carries the title and the
		// sixth holds the prize text.
		for (int i = 0; i < 6; i++) Text("part" + i, rank.objectNewRang.transform);
		Text title = rank.objectNewRang.transform.GetChild(3).GetComponent<Text>();
		Text prize = Text("prize", rank.objectNewRang.transform.GetChild(5));
		UICheckNewRaiting raiting = Make<UICheckNewRaiting>();
		raiting.@object = Obj("newRating", null, false);
		Obj("icon", raiting.@object.transform);
		Text plus = Text("plus", raiting.@object.transform);
		UICheckNoMoney noMoney = Make<UICheckNoMoney>();
		noMoney.obj = Obj("noMoney", null, false);
		Wake(rank, raiting, noMoney);
		Engine.Frame();
		Assert.False(rank.objectNewRang.activeSelf);

		// Spending 4000 cash gives 400 rating, shown as +400. A 9-gold purchase fails against the
		// 5 gold held, so the no-money popup shows and the NoMoney key is gone afterwards.
		Player.buyItemByCash(4000);
		Player.buyItemByGold(9);
		Engine.Frame();
		Assert.True(raiting.@object.activeSelf);
		Assert.Equal("+400", plus.text);
		Assert.True(noMoney.obj.activeSelf);
		Assert.False(PlayerPrefs.HasKey("NoMoney"));

		// A negative price pays cash out. Adding 8000 rating reaches Beginner, so the rank popup
		// shows with a 500 prize and its script disables itself, and GetPrize then adds the 500.
		Player.buyItemByCash(-80000);
		Player.addRaiting(8000);
		Engine.Frame();
		Assert.True(rank.objectNewRang.activeSelf);
		Assert.Equal("Now you are Beginner!", title.text);
		Assert.Equal("+500", prize.text);
		Assert.False(rank.enabled);
		int cash = Player.cash;
		rank.GetPrize();
		Assert.Equal(cash + 500, Player.cash);
	}

	[Fact]
	public void Settings_show_the_stored_music_and_quality_and_set_the_quality()
	{
		// Music 1 shows the music option as on. With no quality stored, the high option is shown
		// off.
		PlayerPrefs.SetInt("Music", 1);
		UISetSetting settings = Make<UISetSetting>();
		settings.settings = new[] { new setting { on = Obj("musicOn"), off = Obj("musicOff") }, new setting { on = Obj("highOn"), off = Obj("highOff") } };
		UICheckSound sound = Make<UICheckSound>();
		sound.on = Obj("on");
		sound.off = Obj("off");
		Wake(settings, sound);
		Engine.Frame();
		Assert.True(settings.settings[0].on.activeSelf);
		Assert.False(settings.settings[0].off.activeSelf);
		Assert.False(settings.settings[1].on.activeSelf);
		Assert.True(sound.on.activeSelf);
		Assert.False(sound.off.activeSelf);
		settings.QualityHigh();
		Assert.Equal(1, PlayerPrefs.GetInt("Quallity"));
		settings.QualityLow();
		Assert.Equal(0, PlayerPrefs.GetInt("Quallity"));
	}

	/// <summary>
	/// Creates and wakes a starter offer with an inactive window and one timer text, and hands the
	/// window back through out.
	/// </summary>
	private static UIOffer Offer(out GameObject window)
	{
		UIOffer offer = Make<UIOffer>();
		offer.nameOffer = "Offer_Starter";
		offer.windowOffer = window = Obj("offerWindow", null, false);
		offer.timers = new[] { Text() };
		Wake(offer);
		return offer;
	}

	[Fact]
	public void A_timed_offer_shows_once_and_counts_down_in_hours_minutes_and_seconds()
	{
		// 3725 seconds is 1 hour, 2 minutes and 5 seconds. The pattern also allows 04 in case a
		// second passes before the check.
		PlayerPrefs.SetInt("Offer_Starter", 3725);
		UIOffer offer = Offer(out GameObject window);
		Engine.Frame();
		Assert.True(window.activeSelf);
		Assert.Matches("^01:02:0[45]$", offer.timers[0].text);
		// A second offer on the same key keeps its window closed, yet its component survives.
		window.SetActive(false);
		offer = Offer(out window);
		Engine.Frame();
		Assert.False(window.activeSelf);
		Assert.True(offer);
	}

	[Fact]
	public void An_expired_offer_is_deleted()
	{
		// A remaining time of 0, with the first-open and start-time keys present, counts as
		// expired: the key is deleted and the offer component is destroyed.
		PlayerPrefs.SetInt("Offer_Starter", 0);
		PlayerPrefs.SetInt("Offer_Starter_FirstOpen", 1);
		PlayerPrefs.SetInt("Offer_Starter_StartTime", 0);
		UIOffer offer = Offer(out GameObject window);
		Engine.Frame();
		Assert.False(PlayerPrefs.HasKey("Offer_Starter"));
		Assert.False(offer);
	}

	[Fact]
	public void The_room_list_opens_with_the_player_and_adds_up_to_five_others()
	{
		Player.check();
		UICreateRoomGOB room = Make<UICreateRoomGOB>();
		// Row 0 holds the player. Open hides the other rows, and add fills rows 1 to 5 in order,
		// so the sixth guest is dropped and checkLogin finds only names that got a row. Opening
		// again clears the guests, so the next add goes back to row 1.
		room.players = new player[6];
		for (int i = 0; i < 6; i++) room.players[i] = new player { login = Text("login" + i), go = Obj("row" + i) };
		Wake(room);
		room.open();
		Assert.Equal("Rider", room.players[0].login.text);
		Assert.False(room.players[1].go.activeSelf);
		for (int i = 0; i < 6; i++) room.add("guest" + i, "device" + i);
		Assert.Equal("guest4", room.players[5].login.text);
		Assert.True(room.players[5].go.activeSelf);
		Assert.True(room.checkLogin("Rider"));
		Assert.True(room.checkLogin("guest2"));
		Assert.False(room.checkLogin("guest5"));
		room.open();
		room.add("guest6", "device6");
		Assert.Equal("guest6", room.players[1].login.text);
	}

	[Fact]
	public void Small_menu_handlers_open_links_mark_pages_and_switch_panels()
	{
		Player.gpLink = "https://play.example/bmx";
		OpenURL links = Obj("links").AddComponent<OpenURL>();
		links.OpenUrl("https://example.org/news");
		Assert.Equal("https://example.org/news", Application.openedURL);
		links.OpenUrlGP();
		Assert.Equal("https://play.example/bmx", Application.openedURL);

		UIProfileMenu menu = Obj("menu").AddComponent<UIProfileMenu>();
		menu.colorEnable = Color.red;
		menu.img = new[] { Obj("i0").AddComponent<Image>(), Obj("i1").AddComponent<Image>() };
		menu.txt = new[] { Text("t0"), Text("t1") };
		// Change colours the chosen image with colorEnable and sets the other texts to white.
		menu.Change(1);
		Assert.Equal(Color.red, menu.img[1].color);
		Assert.Equal(Color.white, menu.txt[0].color);

		UIProfileMenuMask mask = Obj("maskHolder").AddComponent<UIProfileMenuMask>();
		mask.mask = Obj("mask", null, false);
		mask.profile = Obj("profile");
		Engine.Frame();
		Assert.True(mask.mask.activeSelf);

		UIPaintRoom room = Obj("paintRoom").AddComponent<UIPaintRoom>();
		room.LMButtons = new[] { Obj("b0"), Obj("b1"), Obj("b2", null, false) };
		room.colorArea = Obj("colors", null, false);
		room.clothesArea = Obj("clothes", null, false);
		// Clicking button 2 shows the clothes area, hides the first button and stores LMSelect as
		// the index plus one, which gives 3. Clicking 1 then shows the colour area.
		room.LMSelect = 1;
		room.LMClick(2);
		Assert.True(room.clothesArea.activeSelf);
		Assert.False(room.LMButtons[0].activeSelf);
		Assert.Equal(3, room.LMSelect);
		room.LMClick(1);
		Assert.True(room.colorArea.activeSelf);

		Obj("Slides").AddComponent<UISlides>();
		for (int i = 0; i < 3; i++) Obj("slide" + i, GameObject.Find("Slides").transform);
		Obj("AudioController").AddComponent<AudioMenu>().click = Obj("clickSound").AddComponent<AudioSource>();
		// The dot is given no references. After one frame it holds the slides and audio objects
		// made above, and a click moves to slide 2, hides slide 0 and plays the click sound.
		UIClickMiniSlider dot = Obj("dot").AddComponent<UIClickMiniSlider>();
		dot.numObject = 2;
		Engine.Frame();
		dot.Click();
		Assert.Equal(2, dot.scriptSlides.curObject);
		Assert.False(GameObject.Find("Slides").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(dot.clickAudio.click.isPlaying);

		// With firstFreeSpin set, the present's animator is switched off after a frame.
		PlayerPrefs.SetInt("firstFreeSpin", 1);
		UIPresent present = Make<UIPresent>();
		Animator animator = present.gameObject.AddComponent<Animator>();
		Wake(present);
		Engine.Frame();
		Assert.False(animator.enabled);
	}
}
