/*
 * Detects a rank change by comparing the stored "OldRang" string with the player's current rank,
 * then shows a popup with an accumulated cash prize. The first run only records the rank.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.UI;

[Serializable]
public class UICheckRang : MonoBehaviour
{
	public GameObject objectNewRang;

	public UICheckRang()
	{
	}

	public virtual void Start()
	{
		if (!PlayerPrefs.HasKey("OldRang"))
		{
			PlayerPrefs.SetString("OldRang", Player.getRank());
		}
		else
		{
			Check();
		}
	}

	public virtual void SetWindow()
	{
		Text rankText = (Text)objectNewRang.transform.GetChild(3).gameObject.GetComponent(typeof(Text));
		rankText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("NewRaiting.NowYouAre") + " " + Player.getRank() + "!";
		// The prize grows by 500 on every rank-up: 500 the first time, 1000 the second, and so on.
		PlayerPrefs.SetInt("LastPrizeNewRank", PlayerPrefs.GetInt("LastPrizeNewRank") + 500);
		Text prizeText = (Text)objectNewRang.transform.GetChild(5).GetChild(0).gameObject.GetComponent(typeof(Text));
		prizeText.text = "+" + PlayerPrefs.GetInt("LastPrizeNewRank");
		AnalyticsEvent.LevelUp(Player.getRank(), null);
	}

	public virtual void Check()
	{
		if (PlayerPrefs.GetString("OldRang") != Player.getRank())
		{
			SetWindow();
			objectNewRang.SetActive(true);
			PlayerPrefs.SetString("OldRang", Player.getRank());
			((UICheckRang)gameObject.GetComponent("UICheckRang")).enabled = false;
		}
	}

	public virtual void Update()
	{
		Check();
	}

	public virtual void GetPrize()
	{
		// The stored prize is negated before being passed to the cash purchase call.
		Player.buyItemByCash(-PlayerPrefs.GetInt("LastPrizeNewRank"));
	}
}
