/*
 * Plain serializable record holding a prize's type, cash and gold amounts.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class prize
{
	public int type;

	public int cash;

	public int gold;
}
