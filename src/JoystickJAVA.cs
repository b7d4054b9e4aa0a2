using UnityEngine;

/// <summary>
/// An on-screen joystick; JoystickPosition is where the player's thumb holds it, each axis in -1..1.
/// </summary>
[System.Serializable]
public class JoystickJAVA : MonoBehaviour
{
	public Vector2 JoystickPosition;
}
