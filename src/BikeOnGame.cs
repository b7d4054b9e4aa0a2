using UnityEngine;

/// <summary>
/// One bike of the level: its trick rig and its body.
/// </summary>
[System.Serializable]
public class BikeOnGame
{
	public Trick tr;
	public Transform rbody;
}
