/*
 * Drives a vehicle-selection screen. The selected index lives in curObject and is saved to the
 * "Bike" preference as index + 1, so the two conversion helpers must be used on every read and
 * write. ChangeBike is the single place that switches the visible lock or unlock panel, the paint
 * button, the promo objects, the indicator dot, the texts and the arrow buttons. Update moves the
 * camera toward the selected entry's viewpoint each frame. It also polls an ad-reward flag and an
 * unlock-all preference, and then calls back into BuyBike or ChangeBike.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

[Serializable]
public class UIChangeBike : MonoBehaviour
{
	public itemBike[] bike;

	/// <summary>
	/// Index into bike of the entry currently shown; ChangeBike reads it as the previous selection
	/// before overwriting it.
	/// </summary>
	public int curObject;

	public GameObject openRect;

	public GameObject closeVideoRect;

	public GameObject closeRect;

	public GameObject closeVIPRect;

	public GameObject closeVIPScooterRect;

	public GameObject paintBtn;

	public GameObject theVaultAdvertisment;

	public GameObject obvovikSmithyAdvertisment;

	public Text priceText;

	public Text nameText;

	public Transform rootIndicator;

	public UnityAds ads;

	public Button btnNext;

	public Button btnPrev;

	/// <summary>
	/// Parent of the main camera, cached in OnEnable; Update moves this transform rather than the
	/// camera itself.
	/// </summary>
	private Transform cam;

	public UIChangeBike()
	{
	}

	public virtual void Awake()
	{
		// When the "OpenAllBikes" preference is 1, every listed article is granted on each Awake,
		// so those entries take the owned branch of ChangeBike.
		if (PlayerPrefs.GetInt("OpenAllBikes") == 1)
		{
			Player.addBArticle("20");
			Player.addBArticle("30");
			Player.addBArticle("40");
			Player.addBArticle("50");
			Player.addBArticle("60");
			Player.addBArticle("70");
			Player.addBArticle("80");
			Player.addBArticle("90");
			Player.addBArticle("100");
			Player.addBArticle("110");
		}
	}

	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
		// With no open-view target on the first entry, the camera cannot be driven, so the saved
		// choice is applied once and the component switches itself off, which stops Update from
		// running.
		if (this.bike[0].lookFromOpen == null)
		{
			ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
			((UIChangeBike)gameObject.GetComponent(typeof(UIChangeBike))).enabled = false;
		}
		else
		{
			curObject = PrefsToArray(PlayerPrefs.GetInt("Bike"));
		}
		cam = Camera.main.transform.parent;
	}

	public virtual void NextBike()
	{
		if (curObject + 1 < bike.Length)
		{
			ChangeBike(curObject + 1);
		}
	}

	public virtual void PrevBike()
	{
		if (curObject - 1 >= 0)
		{
			ChangeBike(curObject - 1);
		}
	}

	public virtual void ReOpen()
	{
		// Invoke looks OpenAfterBuy up by name, so renaming that method silently breaks this
		// one-second delayed refresh.
		Invoke("OpenAfterBuy", 1f);
	}

	public virtual void OpenAfterBuy()
	{
		ChangeBike(curObject);
	}

	public virtual void Update()
	{
		// ads.stateAd is consumed only while the video-unlock panel is showing; clearing it first
		// makes sure one reward buys exactly one entry.
		if (closeVideoRect.active && ads.stateAd)
		{
			ads.stateAd = false;
			closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			BuyBike();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("Dirt scooter", 1);
			Analytics.CustomEvent("Bike by ads", dictionary);
		}
		else if (PlayerPrefs.GetInt("AllBikes") == 1)
		{
			Player.addBArticle("20");
			Player.addBArticle("30");
			Player.addBArticle("40");
			Player.addBArticle("50");
			Player.addBArticle("60");
			Player.addBArticle("70");
			Player.addBArticle("80");
			Player.addBArticle("100");
			Player.addBArticle("110");
			Player.addBArticle("90");
			PlayerPrefs.DeleteKey("AllBikes");
			ChangeBike(curObject);
		}
		if (openRect.active)
		{
			// The blend factor is 0.05 × 90 × deltaTime = 4.5 × deltaTime; at 60 fps that is about
			// 0.075, so the camera covers roughly 7.5% of the remaining distance each frame.
			cam.transform.position = Vector3.Slerp(cam.transform.position, bike[curObject].lookFromOpen.position, (0.05f * Time.deltaTime) * 90f);
			cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, bike[curObject].lookFromOpen.rotation, (0.05f * Time.deltaTime) * 90f);
		}
		else
		{
			cam.transform.position = Vector3.Slerp(cam.transform.position, bike[curObject].lookFromClose.position, (0.05f * Time.deltaTime) * 90f);
			cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, bike[curObject].lookFromClose.rotation, (0.05f * Time.deltaTime) * 90f);
		}
	}

	public virtual void ChangeBike(int num)
	{
		// Re-selecting the same index skips the deselect step, so the indicator dot is only
		// cleared when the selection actually moves.
		if (curObject != num)
		{
			bike[curObject].deSelect.SetActive(true);
			rootIndicator.GetChild(curObject).transform.GetChild(0).gameObject.SetActive(false);
		}
		bike[num].@object.SetActive(true);
		// Owned articles, and index 0 unconditionally, count as unlocked; only then is the choice
		// saved, so locked entries can be browsed but never become the saved one.
		if (Player.checkBArticle(bike[num].article) || num == 0)
		{
			// Only the first active panel in this check order gets its first child switched on
			// before the target panel is activated.
			if (closeRect.active)
			{
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPRect.active)
			{
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVideoRect.active)
			{
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPScooterRect.active)
			{
				closeVIPScooterRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			openRect.SetActive(true);
			PlayerPrefs.SetInt("Bike", ArrayToPrefs(num));
		}
		else if (bike[num].article == "80")
		{
			if (openRect.active)
			{
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeRect.active)
			{
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPRect.active)
			{
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPScooterRect.active)
			{
				closeVIPScooterRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			closeVideoRect.SetActive(true);
		}
		else if (bike[num].article == "70")
		{
			if (openRect.active)
			{
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeRect.active)
			{
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVideoRect.active)
			{
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPScooterRect.active)
			{
				closeVIPScooterRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("Open", 1);
			Analytics.CustomEvent("Open VIP bmx", dictionary);
			closeVIPRect.SetActive(true);
		}
		else if (bike[num].article == "60")
		{
			if (openRect.active)
			{
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeRect.active)
			{
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVideoRect.active)
			{
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPRect.active)
			{
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			closeVIPScooterRect.SetActive(true);
		}
		else
		{
			if (openRect.active)
			{
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVideoRect.active)
			{
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPRect.active)
			{
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			else if (closeVIPScooterRect.active)
			{
				closeVIPScooterRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			closeRect.SetActive(true);
		}
		// The paint button is hidden for articles 10, 80, 90, 100 and 110 and shown for all
		// others.
		if (bike[num].article == "10" || bike[num].article == "80" || bike[num].article == "90" || bike[num].article == "100" || bike[num].article == "110")
		{
			paintBtn.SetActive(false);
		}
		else
		{
			paintBtn.SetActive(true);
		}
		if (bike[num].article == "10")
		{
			theVaultAdvertisment.SetActive(true);
		}
		else
		{
			theVaultAdvertisment.SetActive(false);
		}
		if (bike[num].article == "100")
		{
			obvovikSmithyAdvertisment.SetActive(true);
		}
		else
		{
			obvovikSmithyAdvertisment.SetActive(false);
		}
		// curObject is written only after the panels are updated, because the deselect step above
		// needs the old value.
		curObject = num;
		rootIndicator.GetChild(curObject).transform.GetChild(0).gameObject.SetActive(true);
		nameText.text = bike[curObject].name;
		priceText.text = bike[curObject].price + string.Empty;
		// A one-element array takes this branch, so both next is disabled and prev stays enabled;
		// otherwise index 0 disables prev.
		if (curObject == bike.Length - 1)
		{
			((Selectable)btnNext).interactable = false;
			((Selectable)btnPrev).interactable = true;
		}
		else
		{
			((Selectable)btnNext).interactable = true;
			if (curObject == 0)
			{
				((Selectable)btnPrev).interactable = false;
			}
			else
			{
				((Selectable)btnPrev).interactable = true;
			}
		}
	}

	public virtual void BtnChangeBike(int num)
	{
		ChangeBike(num);
	}

	public virtual void BuyBike()
	{
		// The purchase only proceeds when the cash call returns true; ChangeBike then sees the new
		// article and shows the open panel.
		if (Player.buyItemByCash(bike[curObject].price))
		{
			Player.addBArticle(bike[curObject].article);
			closeRect.transform.GetChild(0).gameObject.SetActive(true);
			ChangeBike(curObject);
		}
	}

	public virtual void BuyAllBikes()
	{
		// The current entry is refreshed without granting any article here, so what it shows
		// depends on articles already held.
		closeRect.transform.GetChild(0).gameObject.SetActive(true);
		ChangeBike(curObject);
	}

	public virtual void OnDisable()
	{
		// Reapplies the saved choice on disable, so a locked entry that was only being browsed
		// does not stay selected.
		ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
	}

	/// <summary>
	/// Example: index 3 is stored as 4, and PrefsToArray turns 4 back into 3.
	/// </summary>
	public virtual int ArrayToPrefs(int num)
	{
		return num + 1;
	}

	public virtual int PrefsToArray(int num)
	{
		return num - 1;
	}
}
