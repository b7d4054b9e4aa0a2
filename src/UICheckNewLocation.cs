using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UICheckNewLocation : MonoBehaviour
{
	public GameObject window;

	public GameObject openObj;

	public UILocationManager script;

	private string openedLevelName;

	private int i;

	public UICheckNewLocation()
	{
		openedLevelName = string.Empty;
	}

	public virtual void Start()
	{
		script.FirstCheckOpenLocation();
		if (PlayerPrefs.HasKey("NewOpenLevel"))
		{
			window.SetActive(true);
			((Text)(object)((Component)window.transform.GetChild(0x5)).gameObject.GetComponent(typeof(Text))).text = Locations.getNameByNameScene(PlayerPrefs.GetString("NewOpenLevel"));
			openedLevelName = PlayerPrefs.GetString("NewOpenLevel");
			Debug.Log("Open new level: " + openedLevelName);
			// If no entry matches, i keeps its earlier value (0 at first) and that location's
			// image is shown.
			for (int j = 0x0; j < script.LocList.Length; j++)
			{
				if (RuntimeServices.EqualityOperator(script.LocList[j].nameLevel, PlayerPrefs.GetString("NewOpenLevel")))
				{
					i = j;
				}
			}
			((Image)(object)((Component)window.transform.GetChild(2).GetChild(0)).gameObject.GetComponent(typeof(Image))).sprite = script.LocList[i].Image.sprite;
			// Deleting the key makes the popup show only once.
			PlayerPrefs.DeleteKey("NewOpenLevel");
		}
	}

	public virtual void WatchLocation()
	{
		((Component)script).gameObject.SetActive(true);
		openObj.SetActive(true);
		// Opens the location found in Start. i stays 0 if none was announced.
		script.ChangeLocation(i);
	}
}
