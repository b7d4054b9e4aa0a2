/*
 * Highlights one tab of the profile menu by tinting its image and text, with img and txt paired by
 * index.
 */
using UnityEngine;

[System.Serializable]
public class UIProfileMenu : MonoBehaviour {
	
	public Color colorEnable;
	public UnityEngine.UI.Image[] img;
	public UnityEngine.UI.Text[] txt;

	
	public virtual void Start() {
		
	}
	
	public virtual void Change(int num) {
		
		// txt needs at least as many entries as img. Every pair is reset to white first, and num
		// -5 leaves no tab highlighted.
		for(int i = 0; i < img.Length; ++i) {
			
			img[i].color = Color.white;
			txt[i].color = Color.white;
		}
		
		// Отобразить активность выбраной страницы
		if(num != -5) {
			
			img[num].color = colorEnable;
			txt[num].color = colorEnable;
		}
	}
}
