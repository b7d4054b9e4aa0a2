using UnityEngine;

/// <summary>
/// A UI animation; Enable shows its GameObject, which plays it.
/// </summary>
[System.Serializable]
public class AnimManager : MonoBehaviour
{
	public virtual void Enable()
	{
		gameObject.SetActive(true);
	}
}
