using UnityEngine.UI;

/// <summary>
/// One location of the map: its scene, the rating that opens it, whether it is open and its picture.
/// </summary>
[System.Serializable]
public class Location
{
	public string nameLevel;
	public int minRaiting;
	public bool open;
	public Image Image;
}
