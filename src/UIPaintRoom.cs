/*
 * Switches the paint room's left-menu tabs, where a click number n maps to LMButtons[n - 1] and
 * LMSelect remembers the last choice.
 */
using UnityEngine;

[System.Serializable]
public class UIPaintRoom : MonoBehaviour {
	
	
	public GameObject[] LMButtons;
	public GameObject clothesArea;
	public int LMSelect = 0;
	public GameObject colorArea;
	
	public virtual void LMClick(int num) {
		
		
		// A 0 calls activeGarage, which does nothing. For 1 or 2, the buttons are swapped first;
		// then activeClothes turns on LMButtons[2] and sets LMSelect to 3.
		if(num == 0)  activeGarage();
		else  {
			
			LMButtons[LMSelect - 1].active = false;
			LMButtons[num - 1].active = true;
			LMSelect = num;
		}
		
		if(num == 1) activeColors();
		else if(num == 2) activeClothes();
	}
	
	public virtual void activeClothes( ) {
		
		clothesArea.active = true;
		LMButtons[2].active = true;
		LMSelect = 3;
		
	}
	
	public virtual void activeColors() {
		
		LMButtons[1].active = false;
		
		colorArea.active = true;
		
	}
	
	public virtual void activeGarage() {
		
	}
	
	public virtual void Start() {
		
	}
	
	public virtual void Update() {
		
	}
}
