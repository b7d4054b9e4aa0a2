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
	public UnityEngine.GameObject av;
	public UnityEngine.Vector3 rotateCam;
	public UnityEngine.Vector3 Offset;
	public string nameOfpart;
	public string title;
	public UnityEngine.Material material;
	public string textureFilename;

	public point()
	{
		// The text "null" is stored as the default file name, not a null reference.
		textureFilename = ("null");
	}
}
