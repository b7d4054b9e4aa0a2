using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIClosedLevel : MonoBehaviour
{
	public UIChangeLevel slides;

	public int curLevel;

	public int levelForOpen;

	public GameObject close;

	public GameObject opened;

	public GameObject info;

	public bool open;

	public UIClosedLevel()
	{
	}

	public virtual void Start()
	{
		StartCheck();
	}

	public virtual void Update()
	{
		StartCheck();
	}

	/// <summary>
	/// Runs every frame. Rating below levelForOpen shows the lock and required value. Reaching it
	/// before the "OpenLevel &lt;n&gt;" key exists shows the open button. Once the key exists the
	/// level is open.
	/// </summary>
	public virtual void StartCheck()
	{
		if (Player.raiting < levelForOpen && !PlayerPrefs.HasKey(RuntimeServices.op_Addition("OpenLevel ", curLevel)))
		{
			close.SetActive(true);
			Text text = (Text)(object)((Component)close.transform.GetChild(0x0)).GetComponent(typeof(Text));
			text.text = RuntimeServices.op_Addition(levelForOpen, string.Empty);
			Text text2 = (Text)(object)((Component)info.transform.GetChild(0x1)).GetComponent(typeof(Text));
			// After the first pass no "*" remains, so repeat calls leave the text unchanged.
			text2.text = text2.text.Replace("*", RuntimeServices.op_Addition(levelForOpen, string.Empty));
		}
		else if (Player.raiting >= levelForOpen && !PlayerPrefs.HasKey(RuntimeServices.op_Addition("OpenLevel ", curLevel)))
		{
			opened.SetActive(true);
			Text text3 = (Text)(object)((Component)opened.transform.GetChild(0x0)).GetComponent(typeof(Text));
			text3.text = RuntimeServices.op_Addition(levelForOpen, string.Empty);
		}
		else
		{
			// This branch rewrites the key every frame.
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("OpenLevel ", curLevel), 0x1);
			open = true;
			close.SetActive(false);
		}
	}

	public virtual void Open()
	{
		// Rating is checked again, so Open does nothing before the requirement is met.
		if (Player.raiting >= levelForOpen)
		{
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("OpenLevel ", curLevel), 0x1);
			opened.SetActive(false);
			open = true;
		}
	}

	public virtual void OpenInfo()
	{
		// Info opens only for the level currently selected in the slider.
		if (curLevel == slides.curObject)
		{
			info.SetActive(true);
		}
	}
}
