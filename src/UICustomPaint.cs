/*
 * Builds a scrolling shop of paint textures for one vehicle part and handles clicks on it.
 * createShop instantiates one item per entry and stores its "active" and "lock" children back into
 * the entry. itemClick moves the highlight, buys with gold on a "BUY" command and applies the
 * texture once the article is owned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class paint
{
	public GameObject @lock;

	public GameObject buy;

	public string price;

	public string name;

	public GameObject select;

	public string article;

	public Sprite imageItem;

	public string filename;

	public Texture texture;
}

[Serializable]
public class UICustomPaint : MonoBehaviour
{
	public PartNavigation part;

	public GameObject itemPrefab;

	public paint[] items;

	public Swype swype;

	public int selectNow;

	public int visibleItemInRaw;

	public UICustomPaint()
	{
	}

	public virtual void Start()
	{
		createShop();
	}

	public virtual void Update()
	{
	}

	public virtual void itemClick(string command)
	{
		// The command has the form "PREFIX_index", for example "BUY_3"; args[1] is the item index.
		string[] args = command.Split(new string[1]
		{
			"_"
		}, StringSplitOptions.None);
		items[UnityBuiltins.parseInt(args[1])].select.active = true;
		if (UnityBuiltins.parseInt(args[1]) != selectNow)
		{
			// The old highlight is turned off only when a different item is clicked.
			items[selectNow].select.active = false;
		}
		Debug.Log(selectNow);
		if (args[0] == "BUY" && Player.buyItemByGold(UnityBuiltins.parseInt(items[UnityBuiltins.parseInt(args[1])].price)))
		{
			Player.bArticle.Add(items[UnityBuiltins.parseInt(args[1])].article);
			items[UnityBuiltins.parseInt(args[1])].@lock.SetActive(false);
			showTexture(UnityBuiltins.parseInt(args[1]));
			Player.buyItemByCash(0);
		}
		// Also reached right after a purchase, so the texture is applied a second time in that
		// case.
		if (Player.checkBArticle(items[UnityBuiltins.parseInt(args[1])].article))
		{
			showTexture(UnityBuiltins.parseInt(args[1]));
		}
		selectNow = UnityBuiltins.parseInt(args[1]);
	}

	private void showTexture(int num)
	{
		// Writes the texture, a white tint and the filename onto the selected part, then saves
		// through part.
		part.bikes[part.numBike].parts[part.NumberOfPart].material.mainTexture = items[num].texture;
		part.bikes[part.numBike].parts[part.NumberOfPart].material.color = Color.white;
		part.bikes[part.numBike].parts[part.NumberOfPart].textureFilename = items[num].filename;
		part.saveColor();
	}

	private void createShop()
	{
		float itemWidth = ((RectTransform)itemPrefab.GetComponent(typeof(RectTransform))).rect.width;
		// The gap spreads whole items across the width: a 550-wide row with 100-wide items fits 5,
		// so 550 / 5 − 100 gives a gap of 10.
		float gap = ((RectTransform)GetComponent(typeof(RectTransform))).rect.width / Mathf.Floor(((RectTransform)GetComponent(typeof(RectTransform))).rect.width / itemWidth) - itemWidth;
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = UnityEngine.Object.Instantiate(itemPrefab);
			item.transform.SetParent(transform, true);
			((RectTransform)item.GetComponent(typeof(RectTransform))).localScale = new Vector3(0.95f, 0.95f, 0.95f);
			((RectTransform)item.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(i * (itemWidth + gap - 1f) + 65f, 0f);
			((ItemButton)item.transform.GetComponent(typeof(ItemButton))).num = i;
			((Text)item.transform.Find("title").GetComponent(typeof(Text))).text = items[i].name;
			((Image)item.transform.Find("bg").GetComponent(typeof(Image))).sprite = items[i].imageItem;
			((Text)item.transform.Find("lock/buy/price").GetComponent(typeof(Text))).text = items[i].price;
			items[i].select = item.transform.Find("active").gameObject;
			items[i].@lock = item.transform.Find("lock").gameObject;
			if (Player.checkBArticle(items[i].article))
			{
				items[i].@lock.SetActive(false);
			}
			RectTransform rect = (RectTransform)gameObject.GetComponent(typeof(RectTransform));
			((RectTransform)gameObject.transform.parent.GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(60 + 100 * visibleItemInRaw, 86.16f);
			// With more items than fit, the content is widened to 110 per item and centred by half
			// that width minus 5; otherwise scrolling is switched off.
			if (visibleItemInRaw < items.Length)
			{
				rect.sizeDelta = new Vector2(110f * items.Length, 74f);
				((RectTransform)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(55f * items.Length - 5f, 45f);
			}
			else
			{
				ScrollRect scrollRect = (ScrollRect)gameObject.transform.parent.parent.GetComponent(typeof(ScrollRect));
				scrollRect.enabled = false;
			}
		}
	}
}
