/*
 * Forwards a click on a mini slide to the shared slides controller and plays a click sound. Both
 * dependencies are looked up by object name in Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIClickMiniSlider : MonoBehaviour
{
	public int numObject;

	public UISlides scriptSlides;

	public Image active;

	public AudioMenu clickAudio;

	public UIClickMiniSlider()
	{
	}

	public virtual void Start()
	{
		// Requires objects named "Slides" and "AudioController" in the scene; renaming them breaks
		// the lookup.
		scriptSlides = (UISlides)GameObject.Find("Slides").GetComponent("UISlides");
		clickAudio = (AudioMenu)GameObject.Find("AudioController").GetComponent("AudioMenu");
	}

	public virtual void Click()
	{
		scriptSlides.ChangeObject(numObject);
		clickAudio.PlayClickSound();
	}
}
