/*
 * Tests the location map, the new-location popup, closed levels and training launch against a
 * player whose rating comes from spent cash. The Map helper wires a map with eleven locations,
 * whose rating requirements rise by 100 per index, plus every window, text and button it touches.
 * The tests then browse with swype values or ChangeLocation, buy a locked location with gold, and
 * load a location through the splash scene. Results are read from PlayerPrefs keys, window
 * activity and fill amounts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocationTests : Host
{
	/// <summary>
	/// Adds the given number of child objects, each with a Text, and returns the last one, or null
	/// when the count is zero. The scripts under test reach these children by index, so the count
	/// must cover the highest index they use.
	/// </summary>
	private static Text Child(GameObject parent, int children)
	{
		Text text = null;
		for (int i = 0; i < children; i++) text = Obj("child" + i, parent.transform).AddComponent<Text>();
		return text;
	}

	/// <summary>
	/// Spending 1500 cash before building gives the player the rating of 150 that the tests later
	/// read on screen. Location i needs a rating of 100 times i, so Level_02 needs 100, Level_03
	/// needs 200 and Level_11 needs 1000.
	/// </summary>
	private UILocationManager Map()
	{
		Player.check();
		Player.buyItemByCash(1500);
		UILocationManager map = Make<UILocationManager>();
		map.LocList = new Location[11];
		map.mission = new MissionOnLevel[11];
		for (int i = 0; i < 11; i++)
		{
			map.LocList[i] = new Location { nameLevel = "Level_" + (i + 1).ToString("00"), minRaiting = 100 * i, Image = Obj("map" + i).AddComponent<Image>() };
			map.LocList[i].Image.sprite = new Sprite { name = "map" + i };
			map.mission[i] = Obj("missions" + i, null, false).AddComponent<MissionOnLevel>();
		}
		map.LocationTitle = Text();
		map.OpenWindow = Obj("open");
		map.CloseWindow = Obj("closed");
		// The closed window needs five children. The fifth holds a title and a previews object
		// with ten previews, because the map reaches these through fixed child indexes.
		Child(map.CloseWindow, 5);
		Obj("title", map.CloseWindow.transform.GetChild(4));
		GameObject previews = Obj("previews", map.CloseWindow.transform.GetChild(4));
		for (int i = 0; i < 10; i++) Obj("preview" + i, previews.transform);
		map.CloseSecretWindow = Obj("secret");
		map.MapRaitingText = Text();
		map.PlayerRaitingText = Text();
		map.CloseMapRaitingText = Text();
		map.ClosePlayerRaitingText = Text();
		map.ProgressMapFill = Obj("fill").AddComponent<Image>();
		map.CloseProgressMapFill = Obj("secretFill").AddComponent<Image>();
		map.sound = Obj("music").AddComponent<AudioSource>();
		map.costText = Text("cost", Obj("buyGold").transform);
		// The buy button is the parent of the cost text.
		map.costText.transform.parent.gameObject.AddComponent<Button>();
		map.levelDifficult = Obj("difficulty").AddComponent<UISwitchLevelDifficult>();
		map.swype = Obj("swype").AddComponent<Swype>();
		map.btnNext = Obj("next").AddComponent<Button>();
		map.btnPrev = Obj("prev").AddComponent<Button>();
		map.btnPrevOwnLoc = Obj("own").AddComponent<Button>();
		map.dontRepaired = Obj("dontRepaired", null, false);
		return map;
	}

	[Fact]
	public void The_map_opens_locations_by_rating_and_a_locked_one_shows_its_progress_and_can_be_bought()
	{
		UILocationManager map = Map();
		Wake(map);
		Engine.Frame();
		// A rating of 150 passes the 100 that Level_02 needs, so Level_02 is stored as newly
		// opened while the title still shows the first location.
		Assert.Equal("Knutendorf", map.LocationTitle.text);
		Assert.Equal("Level_02", PlayerPrefs.GetString("NewOpenLevel"));
		map.NextLocation();
		Assert.True(map.OpenWindow.activeSelf);
		// A swype value of 4 moves forward one location, and 3 moves back one.
		map.swype.swype = 4;
		Engine.Frame();
		Assert.Equal("Level_03", PlayerPrefs.GetString("CurrentLocation"));
		Assert.True(map.CloseWindow.activeSelf);
		Assert.Equal("Your rating: 150", map.PlayerRaitingText.text);
		Assert.Equal("Map rating: 200", map.MapRaitingText.text);
		// 150 of the 200 needed for Level_03 gives a fill of 0.75.
		Assert.Equal(0.75f, map.ProgressMapFill.fillAmount);
		Assert.True(map.CloseWindow.transform.GetChild(4).GetChild(1).GetChild(1).gameObject.activeSelf);
		Assert.True(map.mission[2].gameObject.activeSelf);
		// A cost of 3 takes the starting 5 gold down to 2, and Level_03 is marked open both in
		// PlayerPrefs and in the list.
		map.cost = 3;
		map.BuyLocationGold();
		Assert.Equal(2, Player.gold);
		Assert.Equal(1, PlayerPrefs.GetInt("Open_Level_03"));
		Assert.True(map.LocList[2].open);
		map.swype.swype = 3;
		Engine.Frame();
		Assert.Equal("Level_02", PlayerPrefs.GetString("CurrentLocation"));
	}

	[Fact]
	public void Browsing_stops_at_both_ends_and_the_secret_map_has_its_own_window()
	{
		UILocationManager map = Map();
		Wake(map);
		// Indexes outside the list are clamped: -1 stays on the first location, 99 lands on the
		// last, and the buttons at each end are turned off.
		map.ChangeLocation(-1);
		Assert.Equal("Level_01", PlayerPrefs.GetString("CurrentLocation"));
		Assert.False(map.btnPrev.gameObject.activeSelf);
		map.ChangeLocation(2);
		map.ChangeLocation(99);
		Assert.False(map.CloseWindow.activeSelf);
		Assert.Equal("Level_11", PlayerPrefs.GetString("CurrentLocation"));
		Assert.False(map.btnNext.interactable);
		Assert.True(map.CloseSecretWindow.activeSelf);
		// The last location uses the secret window instead of the closed one, and 150 of its 1000
		// gives a fill of 0.15.
		Assert.Equal(0.15f, map.CloseProgressMapFill.fillAmount, 3);
		map.ChangeLocation(1);
		Assert.False(map.CloseSecretWindow.activeSelf);
	}

	[Fact]
	public void Opening_a_location_fades_the_music_then_loads_it_through_the_splash()
	{
		UILocationManager map = Map();
		Wake(map);
		map.NextLocation();
		map.OpenSplash();
		// Sixty frames cover the music fade before the splash scene loads with the chosen level
		// stored for it.
		Engine.Frames(60);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal("Level_02", PlayerPrefs.GetString("LevelForLoad"));
	}

	[Fact]
	public void A_newly_opened_location_is_announced_once_and_can_be_watched()
	{
		UILocationManager map = Map();
		UICheckNewLocation popup = Make<UICheckNewLocation>();
		popup.script = map;
		popup.window = Obj("window", null, false);
		Text name = Child(popup.window, 6);
		Obj("picture", popup.window.transform.GetChild(2)).AddComponent<Image>();
		popup.openObj = Obj("locations", null, false);
		// Level_02 is newly opened at rating 150. The popup shows its name in the sixth child and
		// its map sprite under the third child, then deletes NewOpenLevel so the location is
		// announced only once.
		Wake(map, popup);
		Engine.Frame();
		Assert.True(popup.window.activeSelf);
		Assert.Equal("Kreschatik", name.text);
		Assert.Equal("map1", popup.window.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite.name);
		Assert.False(PlayerPrefs.HasKey("NewOpenLevel"));
		popup.WatchLocation();
		Assert.Equal("Level_02", PlayerPrefs.GetString("CurrentLocation"));
	}

	[Fact]
	public void A_closed_level_opens_by_rating_and_training_goes_through_the_splash()
	{
		Player.check();
		UIClosedLevel level = Make<UIClosedLevel>();
		// Level 2 needs a rating of 100 and a fresh player has none, so the closed panel shows the
		// requirement and the star in the info text is replaced by it.
		level.curLevel = 2;
		level.levelForOpen = 100;
		level.close = Obj("close", null, false);
		Text required = Child(level.close, 1);
		level.opened = Obj("opened", null, false);
		Child(level.opened, 1);
		level.info = Obj("info", null, false);
		Text info = Child(level.info, 2);
		info.text = "Needs * rating";
		level.slides = Obj("slides").AddComponent<UIChangeLevel>();
		Wake(level);
		Engine.Frame();
		Assert.True(level.close.activeSelf);
		Assert.Equal("100", required.text);
		Assert.Equal("Needs 100 rating", info.text);
		// Spending 1000 cash raises the rating past 100, so the opened panel shows on the next
		// frame.
		Player.buyItemByCash(1000);
		Engine.Frame();
		Assert.True(level.opened.activeSelf);
		level.Open();
		Engine.Frame();
		Assert.True(level.open);
		Assert.False(level.close.activeSelf);
		// OpenInfo is expected to show the info panel while the slide switcher points at this
		// level's index.
		level.slides.curObject = 2;
		level.OpenInfo();
		Assert.True(level.info.activeSelf);

		// Training stores the level number as an int, unlike the map, which stores a name, and it
		// loads the lower-case splash scene.
		Make<UIPlayLevelTraining>().Play(3);
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelForLoad"));
		Assert.Equal("splash", Application.loadedLevelName);
	}
}
