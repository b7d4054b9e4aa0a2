using UnityEngine;

/// <summary>
/// A carousel of slides: ChangeObject shows child n alone and keeps n as curObject.
/// </summary>
[System.Serializable]
public class UIChangeLevel : MonoBehaviour
{
	public int curObject;

	public virtual void ChangeObject(int n)
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(i == n);
		curObject = n;
	}
}
