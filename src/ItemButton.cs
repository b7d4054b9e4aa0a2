using UnityEngine;

/// <summary>
/// One shop item's button: a click passes "&lt;action&gt;_&lt;num&gt;" to the UICustomPaint above it,
/// BUY while the item's lock is shown and SELECT once it is owned.
/// </summary>
[System.Serializable]
public class ItemButton : MonoBehaviour
{
	public int num;

	public virtual void Click()
	{
		Transform t = transform.parent;
		while (t.GetComponent(typeof(UICustomPaint)) == null)
			t = t.parent;
		string action = transform.Find("lock").gameObject.activeSelf ? "BUY" : "SELECT";
		((UICustomPaint)t.GetComponent(typeof(UICustomPaint))).itemClick(action + "_" + num);
	}
}
