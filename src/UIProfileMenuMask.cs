/*
 * Sets the mask's active state to match the profile's own active flag, checked every frame.
 */
using UnityEngine;

[System.Serializable]
public class UIProfileMenuMask : MonoBehaviour {
	
	public GameObject mask;
	public GameObject profile;
	
	public virtual void Update() {
		
		if(profile.activeSelf) mask.SetActive(true);
		else mask.SetActive(false);
	}
}
