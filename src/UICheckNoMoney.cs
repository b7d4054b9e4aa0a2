/*
 * Polls the "NoMoney" preference each frame, shows obj once and consumes the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class UICheckNoMoney : MonoBehaviour
{
	public GameObject obj;

	public UICheckNoMoney()
	{
	}

	public virtual void Update()
	{
		if (PlayerPrefs.HasKey("NoMoney"))
		{
			obj.SetActive(true);
			PlayerPrefs.DeleteKey("NoMoney");
		}
	}
}
