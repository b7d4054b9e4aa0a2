/*
 * Shows a one-time "new location opened" window when the "NewOpenLevel" preference is present. It
 * fills in the location's name and picture, then deletes the key. The index found here lets
 * WatchLocation jump straight to that location.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UICheckNewLocation : MonoBehaviour
{
	public GameObject window;

	public GameObject openObj;

	public UILocationManager script;

	private string openedLevelName;

	/// <summary>
	/// Index into script.LocList of the announced location; it stays 0 if no name matches.
	/// </summary>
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
			((Text)window.transform.GetChild(5).gameObject.GetComponent(typeof(Text))).text = Locations.getNameByNameScene(PlayerPrefs.GetString("NewOpenLevel"));
			openedLevelName = PlayerPrefs.GetString("NewOpenLevel");
			Debug.Log("Open new level: " + openedLevelName);
			for (int j = 0; j < script.LocList.Length; j++)
			{
				// No break is used, so if names repeat, the last match wins.
				if (script.LocList[j].nameLevel == PlayerPrefs.GetString("NewOpenLevel"))
				{
					i = j;
				}
			}
			((Image)window.transform.GetChild(2).GetChild(0).gameObject.GetComponent(typeof(Image))).sprite = script.LocList[i].Image.sprite;
			// Deleting the key makes the window appear only once per unlock.
			PlayerPrefs.DeleteKey("NewOpenLevel");
		}
	}

	public virtual void WatchLocation()
	{
		script.gameObject.SetActive(true);
		openObj.SetActive(true);
		script.ChangeLocation(i);
	}
}
