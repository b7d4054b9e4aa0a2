using UnityEngine;

/// <summary>
/// The rider's energy: tricks spend difEnergy, and it regenerates at speedRegen per second up to
/// maxEnergy.
/// </summary>
[System.Serializable]
public class Energy : MonoBehaviour
{
	public float difEnergy = 100;
	public float maxEnergy = 100;
	public float speedRegen = 5;

	public virtual void Start()
	{
		// A second-chance reload resumes with the energy that Restart saved.
		if (PlayerPrefs.GetInt("ResetDeath") == 1)
		{
			difEnergy = PlayerPrefs.GetInt("PrevioseEnergy");
			speedRegen = PlayerPrefs.GetInt("PrevioseSpeedRegen");
		}
	}

	public virtual void Update()
	{
		difEnergy = Mathf.MoveTowards(difEnergy, maxEnergy, speedRegen * Time.deltaTime);
	}
}
