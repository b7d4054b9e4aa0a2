/*
 * Plays an open animation when enabled, unless the "Tutor" preference is non-zero, then plays the
 * close animation after a fixed count of physics steps.
 */
using System;
using UnityEngine;

[Serializable]
public class UICompletedMission : MonoBehaviour
{
	public AnimManager open;

	public AnimManager close;

	private bool active;

	private int frm;

	public UICompletedMission()
	{
	}

	public virtual void FixedUpdate()
	{
		if (active)
		{
			frm++;
		}
		// Closes after 70 FixedUpdate steps, which is 1.4 s at a 0.02 s fixed timestep.
		if (frm == 70)
		{
			close.Enable();
			active = false;
			frm = 0;
		}
	}

	public virtual void OnEnable()
	{
		Visual();
	}

	public virtual void Visual()
	{
		if (PlayerPrefs.GetInt("Tutor") == 0)
		{
			active = true;
			open.Enable();
			frm = 0;
		}
	}
}
