/*
 * Shows the bike's strength and repair price and carries out the repair, reading strength from
 * Player on a 0–100 scale. OnEnable and each successful Repair recompute the price, which Repair
 * parses back from the label.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIRepair : MonoBehaviour {
	
	public UnityEngine.UI.Button btn;
	public Text costRepair;
	public Image fillIndicator;
	
	
	public GameObject disableAnimWindow;
	
	public virtual void OnEnable() {
		
		CostRepair();
	}
	
	public virtual void Update() {
		
		// Maps strength 0–100 onto a fill of 0.1–1.0, so strength 50 targets 0.55.
		fillIndicator.fillAmount = Mathf.Lerp(fillIndicator.fillAmount, 0.1f + 0.9f * Player.GetCurrentStrength() / 100, 5 * Time.deltaTime);
	}
	
	public virtual void CostRepair() {
		
		// Нынешнее состояние байка
		float s = Player.GetCurrentStrength();
		// k runs from 0.5 to just below 1.0 and restarts at each half. Strength 60 gives k 0.6 and
		// a price of round(40 × 10 / 0.6 × 0.85) = 567, strength 50 gives k 0.5 and 850, and
		// strength 100 gives 0.
		var k = s / 100 % 0.5f + 0.5f;
		
		costRepair.text = (Mathf.RoundToInt((100 - Player.GetCurrentStrength()) * 10 / k * 0.85f) ) + "";
		
		// Если стоимость нужного ремонта 0, то кнопку мы нажать не можем.
		if(costRepair.text == "0") btn.interactable = false;
		else btn.interactable = true;
	}
	
	public virtual void Repair() {
		
		// Если денег хватает на ремонт
		if(Player.buyItemByCash(int.Parse(costRepair.text))) {
			
			// Passes strength minus 100, e.g. -40 at strength 60, then refreshes the price shown.
			Player.changeBikeStatus(-100  + Player.GetCurrentStrength());
			
			if(disableAnimWindow) disableAnimWindow.SetActive(true);
			
			CostRepair();
			
		}
		
		
	}
	
}
