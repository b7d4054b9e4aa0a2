/*
 * Turns off the present's Animator at Start once the firstFreeSpin preference exists, so it stays
 * animated until then.
 */
using UnityEngine;

[System.Serializable]
public class UIPresent : MonoBehaviour {
	
	public Transform point;
	
	public virtual void Start() {
		
		
		if(PlayerPrefs.HasKey("firstFreeSpin")) {
			
			Animator anim = (Animator)this.gameObject.GetComponent(typeof(Animator));
			anim.enabled = false;
		}
	}
	
	public virtual void Update() {
		
	}
}
