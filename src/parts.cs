[System.Serializable]
public class bike
{
	/// <summary>
	/// The parts of one bike, one point per part.
	/// </summary>
	public point[] parts;
}

[System.Serializable]
public class point
{
	public global::UnityEngine.GameObject av;
	public global::UnityEngine.Vector3 rotateCam;
	public global::UnityEngine.Vector3 Offset;
	public string nameOfpart;
	public string title;
	public global::UnityEngine.Material material;
	public string textureFilename;

	public point()
	{
		// The text "null" is stored as the default file name, not a null reference.
		textureFilename = ("null");
	}
}
