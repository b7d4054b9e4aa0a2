/*
 * Sets each mission icon's alpha from two completion sources: 1 when done and 0.3 otherwise. It
 * runs on Start and on every re-enable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UICheckMission : MonoBehaviour
{
	public MissionOnLevel script;

	public Image[] img;

	public Score scr;

	public UICheckMission()
	{
	}

	public virtual void Start()
	{
		Check();
	}

	public virtual void OnEnable()
	{
		Check();
	}

	public virtual void Check()
	{
		// img is indexed in step with completedMission, so it needs at least as many entries.
		for (int i = 0; i < script.completedMission.Length; i++)
		{
			if (script.completedMission[i])
			{
				Color color = img[i].color;
				color.a = 1f;
				img[i].color = color;
			}
			else
			{
				Color color = img[i].color;
				color.a = 0.3f;
				img[i].color = color;
			}
			// Completion recorded in the current game overrides the dimmed state; scr is optional.
			if (scr != null && scr.completedOnGame[i])
			{
				Color color = img[i].color;
				color.a = 1f;
				img[i].color = color;
			}
		}
	}
}
