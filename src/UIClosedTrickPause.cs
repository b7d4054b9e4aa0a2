/*
 * Pause-screen helper that shows the control guide for the current controller preference and marks
 * trick rows as closed.
 */
using System;
using UnityEngine;

[Serializable]
public class UIClosedTrickPause : MonoBehaviour
{
	public SkillOnGame skill;

	public Transform content;

	public GameObject[] guideObj;

	public UIClosedTrickPause()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Open()
	{
		// The "GameControllers" preference value is used directly as an index into guideObj.
		guideObj[PlayerPrefs.GetInt("GameControllers")].SetActive(true);
	}

	/// <summary>
	/// Switches on the fifth child of row num in content.
	/// </summary>
	public virtual void CloseTrick(int num)
	{
		content.GetChild(num).GetChild(4).gameObject.SetActive(true);
	}
}
