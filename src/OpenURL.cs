[System.Serializable]
public class OpenURL : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}

	/// <summary>
	/// Passes the address to Unity, which opens it with the platform handler.
	/// </summary>
	public virtual void OpenUrl(string url)
	{
		UnityEngine.Application.OpenURL(url);
	}

	public virtual void OpenUrlGP()
	{
		// The address comes from the static Player.gpLink.
		UnityEngine.Application.OpenURL(Player.gpLink);
	}
}
