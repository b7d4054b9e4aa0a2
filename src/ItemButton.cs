using UnityEngine;

/// <summary>
/// One shop item's button: a click passes "&lt;action&gt;_&lt;num&gt;" to the UICustomPaint above it.
/// </summary>
[System.Serializable]
public class ItemButton : MonoBehaviour
{
	public int num;
	public string action = "BUY";

	public virtual void Click()
	{
		Transform t = transform.parent;
		while (t.GetComponent(typeof(UICustomPaint)) == null)
			t = t.parent;
		((UICustomPaint)t.GetComponent(typeof(UICustomPaint))).itemClick(action + "_" + num);
	}
}
