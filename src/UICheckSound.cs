/*
 * Shows either the on or the off object depending on whether the "Music" preference equals 1.
 */
using System;
using UnityEngine;

[Serializable]
public class UICheckSound : MonoBehaviour
{
	public GameObject on;

	public GameObject off;

	public UICheckSound()
	{
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			on.SetActive(true);
			off.SetActive(false);
		}
		else
		{
			off.SetActive(true);
			on.SetActive(false);
		}
	}
}
