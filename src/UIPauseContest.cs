/*
 * Fills the pause screen's contest labels once on Start from PlayerPrefs. A regular contest
 * (ContestID) is checked before a global one (IContestID), and nothing is written when neither key
 * exists.
 */
using UnityEngine;

[System.Serializable]
public class UIPauseContest : MonoBehaviour {
	
	public UnityEngine.UI.Text typeContest;
	public UnityEngine.UI.Text infoContest;
	
	public virtual void Start() {
		
		// Если обычный конкурс
		if(PlayerPrefs.HasKey("ContestID")) {
			
			// A Launguage value of 0 selects the Russian strings below; any other value selects
			// the English ones.
			var s = string.Empty;
			
			// Если игра на русском
			if(PlayerPrefs.GetInt("Launguage") == 0) {
				
				// 1, 2 или 3
				var curProgress = PlayerPrefs.GetInt("Contest_" + PlayerPrefs.GetInt("ContestID") + "_PROGRESS");
				
				// The stage name comes from progress 1–3, and any other value leaves it empty, so
				// the text starts with the newline. Keys embed the ID: ContestID 4 reads
				// Contest_4_PROGRESS and Contest_4_TARGET.
				if(curProgress == 1) s = "Квалификация";
				else if(curProgress == 2) s = "Полуфинал";
				else if(curProgress == 3) s = "Финал";
				infoContest.text = s + "\nВаша цель: " + PlayerPrefs.GetInt("Contest_" + PlayerPrefs.GetInt("ContestID") + "_TARGET") + " очков";
				
			}
			else {
				
				var curProgress = PlayerPrefs.GetInt("Contest_" + PlayerPrefs.GetInt("ContestID") + "_PROGRESS");
				
				if(curProgress == 1) s = "Qualification";
				else if(curProgress == 2) s = "Semifinal";
				else if(curProgress == 3) s = "Final";
				infoContest.text = s + "\nYour target: " + PlayerPrefs.GetInt("Contest_" + PlayerPrefs.GetInt("ContestID") + "_TARGET") + " scores";
				
			}
			
			// typeContest stays in English in both languages.
			typeContest.text = "Contest";
			
		}
		// Если глобальный контест
		else if(PlayerPrefs.HasKey("IContestID")) {
			
			// Русский
			if(PlayerPrefs.GetInt("Launguage") == 0) infoContest.text = "Ваш лучший результат: " + PlayerPrefs.GetInt("IContest_" + PlayerPrefs.GetInt("IContestID") + "_BESTRESULT") + " очков\n" + "Вы на " + PlayerPrefs.GetString("IContest_" + PlayerPrefs.GetInt("IContestID") + "_PLACE") + " месте";
			// English
			else infoContest.text = "Your best result: " + PlayerPrefs.GetInt("IContest_" + PlayerPrefs.GetInt("IContestID") + "_BESTRESULT") + " scores\n" + "You are in " + PlayerPrefs.GetString("IContest_" + PlayerPrefs.GetInt("IContestID") + "_PLACE") + "th place";
			
			// The global text reads BESTRESULT as an int and PLACE as a string, and the English
			// form always appends th to the place.
			typeContest.text = "Global contest";
		}
	}
}
