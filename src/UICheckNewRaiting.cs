/*
 * Shows a "+N" rating popup whenever another screen writes the "UpdateRaiting" preference. It
 * polls every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UICheckNewRaiting : MonoBehaviour
{
	public GameObject @object;

	public UICheckNewRaiting()
	{
	}

	public virtual void Start()
	{
		// Clearing on Start drops a value left over from an earlier session, so only fresh updates
		// show.
		PlayerPrefs.DeleteKey("UpdateRaiting");
	}

	public virtual void Update()
	{
		if (PlayerPrefs.HasKey("UpdateRaiting"))
		{
			Text raitingText = (Text)@object.transform.GetChild(1).gameObject.GetComponent(typeof(Text));
			raitingText.text = "+" + PlayerPrefs.GetInt("UpdateRaiting");
			@object.SetActive(true);
			PlayerPrefs.DeleteKey("UpdateRaiting");
		}
	}
}
