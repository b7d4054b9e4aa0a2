/*
 * Animates a score text counting up from 0 to the number it held at Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UICrash : MonoBehaviour
{
	public Text scr;

	private int sum;

	private float count;

	public UICrash()
	{
	}

	public virtual void Start()
	{
		sum = UnityBuiltins.parseInt(scr.text);
		scr.text = "0";
	}

	public virtual void Update()
	{
		// The step is sum × deltaTime, so the count reaches sum in about one second whatever its
		// size; for example, a sum of 250 climbs at 250 per second.
		count = Mathf.MoveTowards(count, sum, (float)(Time.deltaTime * sum));
		scr.text = Mathf.RoundToInt(count) + string.Empty;
	}
}
