/*
 * Keeps a level tile in one of three states, checked every frame: locked below the rating
 * threshold, unlockable once the rating is reached, and open once the "OpenLevel <n>" preference
 * is set.
 */
using System;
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

	public virtual void StartCheck()
	{
		// Example: with rating 40 and levelForOpen 50 and no key, the tile shows as locked with
		// "50".
		if (Player.raiting < levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
		{
			close.SetActive(true);
			Text closeText = (Text)close.transform.GetChild(0).GetComponent(typeof(Text));
			closeText.text = levelForOpen + string.Empty;
			Text infoText = (Text)info.transform.GetChild(1).GetComponent(typeof(Text));
			// The "*" placeholder is replaced on the first pass; later passes find none and leave
			// the text unchanged.
			infoText.text = infoText.text.Replace("*", levelForOpen + string.Empty);
		}
		else if (Player.raiting >= levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
		{
			opened.SetActive(true);
			Text openedText = (Text)opened.transform.GetChild(0).GetComponent(typeof(Text));
			openedText.text = levelForOpen + string.Empty;
		}
		else
		{
			// Reached once the key exists, so an opened level stays open even if the rating later
			// drops.
			PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
			open = true;
			close.SetActive(false);
		}
	}

	public virtual void Open()
	{
		if (Player.raiting >= levelForOpen)
		{
			PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
			opened.SetActive(false);
			open = true;
		}
	}

	public virtual void OpenInfo()
	{
		// Info opens only for the tile that is the currently selected slide.
		if (curLevel == slides.curObject)
		{
			info.SetActive(true);
		}
	}
}
