using UnityEngine;

/// <summary>
/// The last swipe of the player's finger over the map: 3 and 4 are the two horizontal directions,
/// 0 none; the reader clears it.
/// </summary>
[System.Serializable]
public class Swype : MonoBehaviour
{
	public int swype;
}
