using UnityEngine;

/// <summary>
/// The damage a crash does to the current bike, taken from its strength.
/// </summary>
[System.Serializable]
public class Damage : MonoBehaviour
{
	public int damage = 10;

	public virtual void UpdateDamage()
	{
		Player.changeBikeStatus(damage);
	}
}
