using UnityEngine;

/// <summary>
/// The menu's sounds.
/// </summary>
[System.Serializable]
public class AudioMenu : MonoBehaviour
{
	public AudioSource click;

	public virtual void PlayClickSound()
	{
		click.Play();
	}
}
