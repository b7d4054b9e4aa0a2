using UnityEngine;

/// <summary>
/// The crash handler: once death is set, it shows its crash window, the second-chance panel, one
/// time.
/// </summary>
[System.Serializable]
public class CrashHandler : MonoBehaviour
{
	public bool death;
	public GameObject crashWindow;
	private bool shown;

	public virtual void Update()
	{
		if (death && !shown)
		{
			crashWindow.SetActive(true);
			shown = true;
		}
	}
}
