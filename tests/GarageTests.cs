/*
 * Drives the garage screens through their public calls on hand-built objects and checks what is
 * shown and what is saved: bike browsing and buying, a paint chosen through PlayerPrefs keys, part
 * navigation with its colour files, and the paint shop's gold purchase. Each test builds its
 * objects inactive, fills in the component's fields, and only then wakes the component and runs
 * Engine.Frame, so start-up code sees complete data. Host's constructor gives every test a new
 * temporary persistentDataPath, and with it empty PlayerPrefs, so each key and file checked here
 * was written by that test alone.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : Host
{
	/// <summary>
	/// A closed panel: both the panel and its "close" child start inactive, so an assert can tell
	/// which panel the garage turned on.
	/// </summary>
	private static GameObject Panel(string name)
	{
		GameObject panel = Obj(name, null, false);
		Obj("close", panel.transform, false);
		return panel;
	}

	/// <summary>
	/// Camera.main finds a camera by the "MainCamera" tag, so the garage and paint tests build one
	/// before their component wakes.
	/// </summary>
	private static void MainCamera()
	{
		GameObject camera = Obj("Main Camera", Obj("CameraRig").transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	[Fact]
	public void Browsing_buying_and_the_video_bike_show_the_right_panels_and_leaving_restores_the_saved_bike()
	{
		Player.check();
		MainCamera();
		UIChangeBike garage = Make<UIChangeBike>();
		string[] articles = { "10", "20", "80", "70", "60" };
		garage.bike = new itemBike[5];
		garage.rootIndicator = Obj("indicators").transform;
		for (int i = 0; i < 5; i++)
		{
			// Prices come out as 0, 1000, 0, 3000 and 4000. Bike 2 is the free one, and the test
			// expects the video panel for it and the VIP panels for bikes 3 and 4.
			garage.bike[i] = new itemBike { name = "BMX " + i, price = i == 2 ? 0 : 1000 * i, article = articles[i], @object = Obj("bike" + i), deSelect = Obj("deSelect" + i), lookFromOpen = Obj("open" + i).transform, lookFromClose = Obj("closed" + i).transform };
			// One indicator per bike under rootIndicator, each with an inactive "on" child.
			Obj("on", Obj("indicator" + i, garage.rootIndicator).transform, false);
		}
		garage.openRect = Panel("open");
		garage.closeRect = Panel("buy");
		garage.closeVideoRect = Panel("video");
		garage.closeVIPRect = Panel("vip");
		garage.closeVIPScooterRect = Panel("vipScooter");
		garage.paintBtn = Obj("paint");
		garage.theVaultAdvertisment = Obj("vault");
		garage.obvovikSmithyAdvertisment = Obj("smithy");
		garage.priceText = Text();
		garage.nameText = Text();
		garage.ads = Obj("ads").AddComponent<UnityAds>();
		garage.btnNext = Obj("next").AddComponent<Button>();
		garage.btnPrev = Obj("prev").AddComponent<Button>();
		Wake(garage);
		Engine.Frame();

		// Moves from bike 0 to bike 1, which costs 1000 * 1 = 1000 and is not owned, so the buy
		// panel shows "1000".
		garage.NextBike();
		Assert.True(garage.closeRect.activeSelf);
		Assert.Equal("1000", garage.priceText.text);
		// After the purchase the test expects 4000 cash and "Bike" saved as 2, one more than the
		// index 1 of the bought bike.
		garage.BuyBike();
		Assert.Equal(4000, Player.cash);
		Assert.True(garage.openRect.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Bike"));
		garage.NextBike();
		Assert.True(garage.closeVideoRect.activeSelf);
		Assert.False(garage.paintBtn.activeSelf);
		// The ad stub only sets stateAd. The frame after it is where the garage is expected to
		// grant bike 2's article "80" and save "Bike" as 3.
		garage.ads.ShowRewardedAd();
		Engine.Frame();
		Assert.True(Player.checkBArticle("80"));
		Assert.Equal(3, PlayerPrefs.GetInt("Bike"));
		garage.NextBike();
		Assert.True(garage.closeVIPRect.activeSelf);
		// Jumping straight to the last bike must make btnNext non-interactable.
		garage.BtnChangeBike(4);
		Assert.True(garage.closeVIPScooterRect.activeSelf);
		Assert.False(garage.btnNext.interactable);
		garage.PrevBike();
		Assert.Equal(3, garage.curObject);
		// Deactivating the garage moves curObject back from 3 to 2, the index behind the saved
		// "Bike" value of 3.
		garage.gameObject.SetActive(false);
		Assert.Equal(2, garage.curObject);
	}

	private static Point Part(string name, string title)
	{
		// Each part gets its own Material, so a colour or texture set on one part cannot show up
		// on the other.
		return new Point { point = Obj(name), nameOfpart = name, title = title, material = new Material(), imageOnPaint = Obj(name + "Image").AddComponent<RawImage>(), lookFrom = Obj(name + "View").transform };
	}

	[Fact]
	public void A_chosen_paint_is_applied_saved_and_loaded_back()
	{
		Engine.LoadScene("Level_00");
		// With "Bike" at 1, the later asserts expect the paint screen to work on bikes[0] and to
		// save to colors_0.kod.
		PlayerPrefs.SetInt("Bike", 1);
		MainCamera();
		UIPaint paint = Make<UIPaint>();
		paint.curPoint = -1;
		paint.shop = Obj("shop", null, false);
		paint.rootPoints = Obj("points").transform;
		paint.bikes = new[] { new BikeParts { parts = new[] { Part("frame", "Frame"), Part("fork", "Fork") } } };
		for (int i = 0; i < 2; i++)
		{
			GameObject point = Obj("point" + i, paint.rootPoints);
			point.AddComponent<FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TestController>();
			Obj("label", point.transform).AddComponent<Text>();
		}
		Wake(paint);
		// Waking fills each point's label from the part titles, so point 1 reads "Fork".
		Assert.Equal("Fork", paint.rootPoints.GetChild(1).GetChild(0).GetComponent<Text>().text);
		// Choosing part 0 opens the shop and hides that part's point.
		paint.ChangePoint(0);
		Assert.True(paint.shop.activeSelf);
		Assert.False(paint.rootPoints.GetChild(0).gameObject.activeSelf);
		// The colour choice arrives as PlayerPrefs keys, and Color_Buyed 1 is expected to make the
		// next frame apply it. For example, 255, 0, 0 becomes (1, 0, 0) with alpha 200/255, not an
		// opaque colour.
		PlayerPrefs.SetInt("Color_x", 255);
		PlayerPrefs.SetInt("Color_y", 0);
		PlayerPrefs.SetInt("Color_z", 0);
		PlayerPrefs.SetInt("Color_Buyed", 1);
		Engine.Frame();
		Assert.Equal(new Color(1, 0, 0, 200 / 255f), paint.bikes[0].parts[0].material.color);
		paint.ChangePoint(1);
		// Here a file name is sent instead of a colour. The Resources stub names its texture after
		// the path it was given, so the texture's name shows that "customPaint/flames" was the
		// path loaded.
		PlayerPrefs.SetString("Color_FileName", "flames");
		PlayerPrefs.SetInt("Color_Buyed", 1);
		Engine.Frame();
		Assert.Equal("customPaint/flames", paint.bikes[0].parts[1].material.mainTexture.name);
		paint.saveColor();
		Assert.DoesNotContain("parts", File.ReadAllText(Application.persistentDataPath + "/colors_0.kod"));

		// Both parts are wiped first, so the asserts that follow can only pass if loadColor
		// restores the colour, the file name and the texture from colors_0.kod.
		paint.bikes[0].parts[0].material.color = Color.white;
		paint.bikes[0].parts[1].material.mainTexture = null;
		paint.loadColor();
		Assert.Equal(new Color(1, 0, 0, 200 / 255f), paint.bikes[0].parts[0].material.color);
		Assert.Equal("flames", paint.bikes[0].parts[1].textureFilename);
		Assert.Equal("customPaint/flames", paint.bikes[0].parts[1].material.mainTexture.name);
	}

	/// <summary>
	/// Eight bike slots, of which only 0 and 7 are filled, each with three parts. "Bike" 1 selects
	/// slot 0, and the clothes round is expected to save to colors_7.kod.
	/// </summary>
	private static PartNavigation Navigation()
	{
		PlayerPrefs.SetInt("Bike", 1);
		PartNavigation navigation = Make<PartNavigation>();
		navigation.cam = Obj("cam");
		navigation.titlePart = Text();
		navigation.colors = new[] { Color.red, Color.green };
		navigation.bikes = new bike[8];
		foreach (int b in new[] { 0, 7 })
		{
			navigation.bikes[b] = new bike { parts = new point[3] };
			for (int i = 0; i < 3; i++) navigation.bikes[b].parts[i] = new point { av = Obj("part" + i), nameOfpart = "part" + i, material = new Material() };
		}
		return navigation;
	}

	[Fact]
	public void Part_navigation_paints_parts_and_keeps_them_between_visits()
	{
		PartNavigation navigation = Navigation();
		Wake(navigation);
		Engine.Frame();
		navigation.startNavigation();
		// Going back from the first of the three parts wraps around to part 2.
		navigation.getPrevPart();
		Assert.Equal(2, navigation.NumberOfPart);
		navigation.getNextPart();
		navigation.setPart(1);
		// The asserts after the reload expect changeColor(2) on part 1 to end as Color.green, the
		// second entry of colors.
		navigation.changeColor(2);
		Engine.Frame();
		Assert.Equal("part1", navigation.titlePart.text);
		// After three frames with Z held, part 1 is still expected to be the chosen part.
		Input.heldKeys.Add(KeyCode.Z);
		Engine.Frames(3);
		Input.heldKeys.Clear();
		Assert.Equal(1, navigation.NumberOfPart);
		// Stopping with 1, then painting clothes and stopping with 0, must leave slot 7's colours
		// in colors_7.kod.
		navigation.stopNavigation(1);
		navigation.startClothes();
		navigation.changeColor(1);
		navigation.stopNavigation(0);
		Assert.True(File.Exists(Application.persistentDataPath + "/colors_7.kod"));

		// A new navigation reads the files back. Bike 0's part 1 keeps green and, since no texture
		// was set, its file name is "none".
		navigation = Navigation();
		Wake(navigation);
		Engine.Frame();
		Assert.Equal(Color.green, navigation.bikes[0].parts[1].material.color);
		Assert.Equal("none", navigation.bikes[0].parts[1].textureFilename);
	}

	[Fact]
	public void The_paint_shop_builds_its_items_and_buying_with_gold_applies_the_paint()
	{
		Player.check();
		PartNavigation navigation = Navigation();
		Wake(navigation);
		GameObject scroll = Obj("scroll");
		scroll.AddComponent<ScrollRect>();
		// A scroll view is built from ScrollRect, viewport and content. Content stays inactive
		// until every shop field is set.
		GameObject viewport = new GameObject("viewport", typeof(RectTransform));
		viewport.transform.SetParent(scroll.transform, false);
		GameObject content = new GameObject("content", typeof(RectTransform));
		content.SetActive(false);
		content.transform.SetParent(viewport.transform, false);
		((RectTransform)content.transform).sizeDelta = new Vector2(520, 74);
		// The prefab is kept inactive and holds the child paths the shop fills: title, bg, active
		// and lock/buy/price. The content is 520 by 74, each item 100 by 74, with five items
		// visible in a row.
		GameObject prefab = new GameObject("item", typeof(RectTransform), typeof(ItemButton));
		prefab.SetActive(false);
		((RectTransform)prefab.transform).sizeDelta = new Vector2(100, 74);
		Obj("title", prefab.transform).AddComponent<Text>();
		Obj("bg", prefab.transform).AddComponent<Image>();
		Obj("active", prefab.transform, false);
		Obj("price", Obj("buy", Obj("lock", prefab.transform).transform).transform).AddComponent<Text>();
		UICustomPaint shop = content.AddComponent<UICustomPaint>();
		shop.part = navigation;
		shop.itemPrefab = prefab;
		shop.visibleItemInRaw = 5;
		// Buying the first paint at price "2" is expected to leave 3 gold.
		shop.items = new[] { new paint { name = "Flames", price = "2", article = "501", filename = "flames", texture = new Texture2D() }, new paint { name = "Camo", price = "2", article = "502", filename = "camo" } };
		// Activating content starts the shop with all its fields in place, and after one frame
		// there must be one child per paint, two here.
		content.SetActive(true);
		Engine.Frame();
		Assert.Equal(2, content.transform.childCount);
		Transform item = content.transform.GetChild(0);
		Assert.Equal("Flames", item.Find("title").GetComponent<Text>().text);
		Assert.Equal("2", item.Find("lock/buy/price").GetComponent<Text>().text);
		item.gameObject.SetActive(true);
		item.GetComponent<ItemButton>().Click();
		Assert.Equal(3, Player.gold);
		Assert.True(Player.checkBArticle("501"));
		Assert.False(item.Find("lock").gameObject.activeSelf);
		Assert.Equal("flames", navigation.bikes[0].parts[0].textureFilename);
		Assert.Same(shop.items[0].texture, navigation.bikes[0].parts[0].material.mainTexture);
		// A second click on an owned paint must neither charge gold nor add article "501" a second
		// time.
		item.GetComponent<ItemButton>().Click();
		Assert.Equal(3, Player.gold);
		Assert.Single(Player.getStringBArticle().Split('|'), article => article == "501");
	}
}
