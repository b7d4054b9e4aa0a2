using UnityEngine;

/// <summary>
/// Shows the child for a level's current mission tier (PlayerPrefs LevelOnMission_&lt;level&gt;) alone.
/// </summary>
[System.Serializable]
public class UISwitchLevelDifficult : MonoBehaviour
{
	public virtual void Switch(string level)
	{
		int tier = PlayerPrefs.GetInt("LevelOnMission_" + level);
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(i == tier);
	}
}
