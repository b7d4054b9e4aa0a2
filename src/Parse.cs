using UnityEngine;

/// <summary>
/// One recorded frame of the ride: the bike body's rotation and the wheels' rpm.
/// </summary>
[System.Serializable]
public class ParseFrame
{
	public Vector3 bikeRot;
	public float WheelRrpm;
	public float WheelFrpm;
}

/// <summary>
/// The recorded ride that the level plays back, filled as the scene's data; handSet marks a
/// recording that poses the hands itself.
/// </summary>
[System.Serializable]
public class Parse : MonoBehaviour
{
	public ParseFrame[] result;
	public bool handSet;
}
