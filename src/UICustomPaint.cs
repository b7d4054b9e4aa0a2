using System;
using Boo.Lang.Runtime;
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

	/// <summary>
	/// command is "&lt;ACTION&gt;_&lt;index&gt;", e.g. "BUY_3". Any action other than BUY only
	/// selects the item and applies it if owned.
	/// </summary>
	public virtual void itemClick(string command)
	{
		string[] array = command.Split(new string[0x1]
		{
			"_"
		}, StringSplitOptions.None);
		// The highlight moves to the clicked item. The previous one is cleared unless it is the
		// same item.
		items[UnityBuiltins.parseInt(array[0x1])].select.active = true;
		if (UnityBuiltins.parseInt(array[0x1]) != selectNow)
		{
			items[selectNow].select.active = false;
		}
		Debug.Log((object)selectNow);
		// Paint is paid in gold. On success the article is added straight to bArticle.
		if (RuntimeServices.EqualityOperator(array[0x0], "BUY") && Player.buyItemByGold(UnityBuiltins.parseInt(items[UnityBuiltins.parseInt(array[0x1])].price)))
		{
			Player.bArticle.Add(items[UnityBuiltins.parseInt(array[0x1])].article);
			items[UnityBuiltins.parseInt(array[0x1])].@lock.SetActive(false);
			showTexture(UnityBuiltins.parseInt(array[0x1]));
			Player.buyItemByCash(0x0);
		}
		// Also runs right after a purchase, so a new paint is applied twice.
		if (Player.checkBArticle(items[UnityBuiltins.parseInt(array[0x1])].article))
		{
			showTexture(UnityBuiltins.parseInt(array[0x1]));
		}
		selectNow = UnityBuiltins.parseInt(array[0x1]);
	}

	private void showTexture(int num)
	{
		// The white tint keeps the texture's own colours. The filename is recorded before
		// saveColor.
		part.bikes[part.numBike].parts[part.NumberOfPart].material.mainTexture = items[num].texture;
		part.bikes[part.numBike].parts[part.NumberOfPart].material.color = Color.white;
		part.bikes[part.numBike].parts[part.NumberOfPart].textureFilename = items[num].filename;
		part.saveColor();
	}

	private void createShop()
	{
		float num = ((RectTransform)(object)itemPrefab.GetComponent(typeof(RectTransform))).rect.width;
		// The gap fits whole items across the width. Width 520 and item 100 give 5 items and gap
		// 520/5 - 100 = 4.
		float num2 = ((RectTransform)(object)((Component)this).GetComponent(typeof(RectTransform))).rect.width / Mathf.Floor(((RectTransform)(object)((Component)this).GetComponent(typeof(RectTransform))).rect.width / num) - num;
		for (int i = 0x0; i < items.Length; i++)
		{
			// Item i sits at x = i*(width+gap-1)+65. Width 100 and gap 4 give 65, 168, 271.
			GameObject gameObject = UnityEngine.Object.Instantiate(itemPrefab);
			gameObject.transform.SetParent(((Component)this).transform, true);
			((RectTransform)(object)gameObject.GetComponent(typeof(RectTransform))).localScale = new Vector3(0.95f, 0.95f, 0.95f);
			((RectTransform)(object)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(i * (num + num2 - 1f) + 65f, 0f);
			((ItemButton)(object)((Component)gameObject.transform).GetComponent(typeof(ItemButton))).num = i;
			((Text)(object)((Component)gameObject.transform.Find("title")).GetComponent(typeof(Text))).text = items[i].name;
			((Image)(object)((Component)gameObject.transform.Find("bg")).GetComponent(typeof(Image))).sprite = items[i].imageItem;
			((Text)(object)((Component)gameObject.transform.Find("lock/buy/price")).GetComponent(typeof(Text))).text = items[i].price;
			// Both come from the prefab copy's "active" and "lock" children.
			items[i].select = ((Component)gameObject.transform.Find("active")).gameObject;
			items[i].@lock = ((Component)gameObject.transform.Find("lock")).gameObject;
			if (Player.checkBArticle(items[i].article))
			{
				items[i].@lock.SetActive(false);
			}
			RectTransform obj = (RectTransform)(object)((Component)this).gameObject.GetComponent(typeof(RectTransform));
			((RectTransform)(object)((Component)((Component)this).gameObject.transform.parent).GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(60 + 100 * visibleItemInRaw, 86.16f);
			// More items than visibleItemInRaw widen the content to 110 per item, e.g. 8 give 880.
			// Otherwise the ScrollRect two levels up is disabled. The viewport width is 60 +
			// 100*visibleItemInRaw.
			if (visibleItemInRaw < items.Length)
			{
				obj.sizeDelta = new Vector2(110f * items.Length, 74f);
				((RectTransform)(object)((Component)this).gameObject.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(55f * items.Length - 5f, 45f);
			}
			else
			{
				ScrollRect scrollRect = (ScrollRect)(object)((Component)((Component)this).gameObject.transform.parent.parent).GetComponent(typeof(ScrollRect));
				((Behaviour)scrollRect).enabled = false;
			}
		}
	}
}
