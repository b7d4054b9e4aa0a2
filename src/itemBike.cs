using UnityEngine;

/// <summary>
/// One bike of the garage: its name, price and article, its model, its card's unselected look
/// and where the camera looks from while it is open or locked.
/// </summary>
[System.Serializable]
public class itemBike
{
	public string name;
	public int price;
	public string article;
	public GameObject @object;
	public GameObject deSelect;
	public Transform lookFromOpen;
	public Transform lookFromClose;
}
