/*
 * Stores the chosen level number under LevelForLoad, then starts loading the splash scene
 * asynchronously.
 */
using UnityEngine;

[System.Serializable]
public class UIPlayLevelTraining : MonoBehaviour {
	
	public virtual void Play(int num) {
		
		PlayerPrefs.SetInt("LevelForLoad", num);
		
		Application.LoadLevelAsync("splash");
	}
}
