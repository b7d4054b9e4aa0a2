/*
 * Lets the player pick a bike part on the paint screen, repaint it, and keep the bought colors per
 * bike. The bike index comes from the Bike preference through PrefsToArray. ChangePoint selects a
 * part, after which Update moves the camera rig to that part's lookFrom and calls ChangeColor,
 * which polls PlayerPrefs for a color or texture left there by other screens. CheckBuyed turns a
 * pending purchase into the part's last-bought look, saveColor writes those looks to colors_N.kod,
 * and loadColor reads them back on Awake and OnEnable. A curPoint of -1 means no part is selected.
 */
using UnityEngine;
using System.Collections;
using System;
using SmartLocalization;


[System.Serializable]
public class UIPaint : MonoBehaviour {
	
	
	/// <summary>
	/// Shop panel. It is hidden on entering Level_00 and shown by ChangePoint when a part is picked
	/// while nothing was selected.
	/// </summary>
	public GameObject shop;
	/// <summary>
	/// Parent of one marker per part, matched to bikes[numBike].parts by child index. Each marker
	/// carries a TestController, and its first child holds the label.
	/// </summary>
	public Transform rootPoints;
	/// <summary>
	/// Index of the selected part, or -1 for none. Update and ChangeColor index parts with it, so
	/// it must stay below the part count.
	/// </summary>
	public int curPoint = 0;
	public BikeParts[] bikes;
	/// <summary>
	/// Zero-based bike index, recomputed on Awake and OnEnable.
	/// </summary>
	private int numBike;
	/// <summary>
	/// Parent of the main camera, cached only in Level_00. Update moves nothing while it is null.
	/// </summary>
	private Transform cam;
	
	public virtual void Awake() {
		// A stored Bike value of 1 selects bikes[0].
		numBike = PrefsToArray(PlayerPrefs.GetInt("Bike"));
		loadColor();
	}
	
	
	public virtual void OnEnable() {
		numBike = PrefsToArray(PlayerPrefs.GetInt("Bike"));
		// SetTitle raises every point to layer 8, and the SetLayers call after it drops them back
		// to 0, so the screen opens with no point raised.
		if(Application.loadedLevelName == "Level_00") {
			cam = Camera.main.transform.parent;
			SetTitle();
			shop.SetActive(false);
			
			SetLayers();
		}
		loadColor();
	}
	
	public virtual void OnDisable() {
	
		
		if(Application.loadedLevelName== "Level_00") {
			
			SetLayers();
			// Setting -1 stops the camera motion in Update and makes the next ChangePoint reset
			// every layer and show the shop.
			curPoint = -1;
		}
	}
	
	public virtual void SetLayers() {
		
		// Sets each part's point to layer 0, skipping parts that have no point.
		for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
			
			if(bikes[numBike].parts[i].point)  bikes[numBike].parts[i].point.layer = 0;
		}
	}
	
	public virtual void Update() {
		
		if(curPoint != -1 && cam != null) {
			
			// The blend factor is 4.5 × deltaTime, so at 60 fps each frame closes about 7.5% of
			// the remaining gap in position and rotation.
			cam.transform.position = Vector3.Slerp(cam.transform.position, 
			                                       bikes[numBike].parts[curPoint].lookFrom.position, 
			                                       0.05f * Time.deltaTime * 90);
			cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, 
			                                          bikes[numBike].parts[curPoint].lookFrom.rotation, 
			                                          0.05f * Time.deltaTime * 90);
			// Polling here applies any color another screen left in PlayerPrefs while a part is
			// selected.
			ChangeColor();
		}
	}
	
	
	public virtual IEnumerator SetAnchor() {
		
		// After a 0.7 s wait, pins every part's label to anchored position (39, 24) once per frame
		// until CompleteBadSource finds all of them there.
		yield return new WaitForSeconds(0.7f);
		while(!CompleteBadSource())  {
			
			for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
				
				((RectTransform)rootPoints.GetChild(i).GetChild(0).GetComponent(typeof(RectTransform))).anchoredPosition =new Vector2(39,24);
				
				
			}
			yield return new WaitForEndOfFrame();
			
		}
		
	}
	
	public virtual bool CompleteBadSource() {
		
		int i = 0;
		// Returns true only when every part's label is exactly at (39, 24); with zero parts it
		// returns true at once.
		for(; (i < bikes[numBike].parts.Length); ++i) {
			
			if(((RectTransform)rootPoints.GetChild(i).GetChild(0).GetComponent(typeof(RectTransform))).anchoredPosition!= new Vector2(39,24)) {
				
				return false;
			}
		}
		
		return true ;
	}
	public virtual void SetTitle() {
		
		// Shows all markers, then hides those beyond the part count: with 5 markers and 3 parts,
		// markers 3 and 4 end up hidden.
		for(int i = 0; i < rootPoints.childCount; ++i)
			rootPoints.GetChild(i).gameObject.SetActive(true);
		
		for(int i = bikes[numBike].parts.Length; i < rootPoints.childCount; ++i)
			rootPoints.GetChild(i).gameObject.SetActive(false);
		
		// Each shown label gets the localized text for the key BikePart. plus the part title, and
		// each part's point goes to layer 8.
		for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
			
			((UnityEngine.UI.Text)rootPoints.GetChild(i).GetChild(0).GetComponent(typeof(UnityEngine.UI.Text))).text = LanguageManager.Instance.GetTextValue("BikePart." + bikes[numBike].parts[i].title);
			bikes[numBike].parts[i].point.layer = 8;
		}
	}
	
	public virtual void ChangePoint(int num) {
		
		// Reselecting the current part does nothing.
		if(curPoint != num) {
			
			
			
			FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TestController tc;
			
			// With a previous selection, only that marker transitions back in and its point drops
			// to layer 0. From no selection (-1), all points drop to 0 and the shop opens.
			if(curPoint >= 0) {
				tc = (FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TestController)rootPoints.GetChild(curPoint).GetComponent("TestController");
				tc.TransitionIn();
				bikes[numBike].parts[curPoint].point.layer = 0;
			}
			else {
				
				for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
					
					bikes[numBike].parts[i].point.layer = 0;
				}
				
				
				shop.SetActive(true);
			}
			
			// The new part's marker transitions out, and only its point is raised to layer 8.
			curPoint = num;
			
			tc = (FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TestController)rootPoints.GetChild(curPoint).GetComponent("TestController");
			tc.TransitionOut();
			bikes[numBike].parts[curPoint].point.layer = 8;
		}
	}
	
	
	public virtual void ChangeColor() {
		
		// Each branch deletes the keys it reads, so a pending value is applied once. The texture
		// branch is checked first, and the RGB keys stay until a later frame takes the second
		// branch.
		if(PlayerPrefs.HasKey("Color_FileName")) {
			
			bikes[numBike].parts[curPoint].material.color = Color.white;
			
			bikes[numBike].parts[curPoint].material.mainTexture = Resources.Load("customPaint/"+PlayerPrefs.GetString("Color_FileName")) as Texture;
			bikes[numBike].parts[curPoint].textureFilename = PlayerPrefs.GetString("Color_FileName");
			
			PlayerPrefs.DeleteKey("Color_FileName");
			
			// The paint preview image on bikes[0] changes only when the purchase flag was present.
			if(CheckBuyed()) {
				
				bikes[0].parts[curPoint].imageOnPaint.texture = bikes[numBike].parts[curPoint].material.mainTexture;
				bikes[0].parts[curPoint].imageOnPaint.color = bikes[numBike].parts[curPoint].lastBuyedColor;
			}
			
			Debug.Log("texture change");
		}
		else if(PlayerPrefs.HasKey("Color_x")) {
			
			// Each channel is cast to byte, so values outside 0–255 wrap; alpha is fixed at 200.
			bikes[numBike].parts[curPoint].material.color = new Color32((byte)PlayerPrefs.GetInt("Color_x"), 
			                                                            (byte)PlayerPrefs.GetInt("Color_y"), 
			                                                            (byte)PlayerPrefs.GetInt("Color_z"), 
			                                                            (byte)200);
			bikes[numBike].parts[curPoint].material.mainTexture = null;
			
			// "none" marks an untextured part, which saveColor and loadColor depend on.
			bikes[numBike].parts[curPoint].textureFilename = "none";
			
			PlayerPrefs.DeleteKey("Color_x");
			PlayerPrefs.DeleteKey("Color_y");
			PlayerPrefs.DeleteKey("Color_z");
			
			if(CheckBuyed()) {
				
				bikes[0].parts[curPoint].imageOnPaint.texture = null;
				bikes[0].parts[curPoint].imageOnPaint.color = bikes[numBike].parts[curPoint].lastBuyedColor;
			}
			
		}
	}
	
	public virtual bool CheckBuyed() {
		
		// Consumes the Color_Buyed flag. With the flag, the part's current color and texture
		// filename become its last-bought look, which saveColor stores; without it, the part is
		// marked not bought.
		if(PlayerPrefs.HasKey("Color_Buyed")) {
			
			bikes[numBike].parts[curPoint].buyed = true;
			bikes[numBike].parts[curPoint].lastBuyedColor = bikes[numBike].parts[curPoint].material.color;
			
			bikes[numBike].parts[curPoint].lastBuyedTextureFilename = bikes[numBike].parts[curPoint].textureFilename;
			
			PlayerPrefs.DeleteKey("Color_Buyed");
			
			return true;
		}
		
		bikes[numBike].parts[curPoint].buyed = false;
		return false;
	}
	
	
	public virtual void saveColor() {
		
		// Concatenating onto null yields just the appended text, so zero parts give an empty parts
		// element.
		string str = null;
		// Each part becomes one element named after nameOfpart. With no texture (none, null or
		// empty) it holds r_g_b_a floats, so opaque red gives texture none and the body 1_0_0_1;
		// otherwise only the texture attribute carries the filename.
		for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
			
			var color = bikes[numBike].parts[i].lastBuyedColor;
			
			if(bikes[numBike].parts[i].lastBuyedTextureFilename == "none" || bikes[numBike].parts[i].lastBuyedTextureFilename == "null" || bikes[numBike].parts[i].lastBuyedTextureFilename == string.Empty)
				str += "<" + bikes[numBike].parts[i].nameOfpart + " texture=\"none\">" + color.r + "_" + color.g + "_" + color.b + "_" + color.a + "</" + bikes[numBike].parts[i].nameOfpart + ">";
			else 
				str += "<" + bikes[numBike].parts[i].nameOfpart + " texture=\"" + bikes[numBike].parts[i].lastBuyedTextureFilename + "\"></" + bikes[numBike].parts[i].nameOfpart + ">";
		}
		
		var parse = new XMLParse();
		parse.setXml("<?xml version=\"1.0\"?><parts>" + str + "</parts>");
		// One file per bike index, e.g. colors_0.kod for bikes[0]; loadColor then reapplies what
		// was just written.
		parse.Save(Application.persistentDataPath + "/colors_" + numBike + ".kod");
		loadColor();
		
	}
	
	public virtual void loadColor() {
		if(System.IO.File.Exists(Application.persistentDataPath + "/colors_" + numBike + ".kod")) {
			
			var parse =  new XMLParse();
			// Lines are joined without separators before Crypt.Decrypt, so any line breaks in the
			// file are dropped.
			String[] s = System.IO.File.ReadAllLines(Application.persistentDataPath + "/colors_" + numBike + ".kod");
			String str2 = string.Empty;
			
			for(int j = 0; j < s.Length; ++j) {
				
				str2 += s[j];
			}
			
			parse.setXml(Crypt.Decrypt(str2));
			
			for(int i = 0; i < bikes[numBike].parts.Length; ++i) {
				
				string t = parse.getAttributes("/parts/" + bikes[numBike].parts[i].nameOfpart, "texture");
				
				// A texture of none means the body holds four underscore-separated floats. For
				// example, 1_0_0_1 parses to Color(1, 0, 0, 1) for both the material and the
				// last-bought color.
				if(t == "none") {
					
					var val = parse.getValue("/parts/" + bikes[numBike].parts[i].nameOfpart);
					
					string[] section =  val.Split(new string[]{"_"}, StringSplitOptions.None);
					
					bikes[numBike].parts[i].material.color = new Color(float.Parse(section[0]), 
					                                                   float.Parse(section[1]), 
					                                                   float.Parse(section[2]), 
					                                                   float.Parse(section[3]));
					bikes[numBike].parts[i].lastBuyedColor = new Color(float.Parse(section[0]), 
					                                                   float.Parse(section[1]), 
					                                                   float.Parse(section[2]), 
					                                                   float.Parse(section[3]));
					bikes[numBike].parts[i].textureFilename = "none";
					bikes[numBike].parts[i].lastBuyedTextureFilename = "none";
					bikes[numBike].parts[i].material.mainTexture = null;
					
					// Errors while updating the bikes[0] preview, such as an index beyond its
					// parts, are swallowed so loading continues.
					try {
						
						if(bikes[0].parts[i].imageOnPaint != null) {
							
							bikes[0].parts[i].imageOnPaint.texture = null;
							bikes[0].parts[i].imageOnPaint.color = bikes[numBike].parts[i].lastBuyedColor;
						}
					}
					catch(Exception) {
					}
				}
				else {
					
					// Textured parts get a white tint, and their texture is loaded from
					// Resources/customPaint by filename.
					bikes[numBike].parts[i].material.color = Color.white;
					
					bikes[numBike].parts[i].lastBuyedColor = Color.white;
					bikes[numBike].parts[i].textureFilename = t;
					bikes[numBike].parts[i].lastBuyedTextureFilename = t;
					
					try {
						
						if(bikes[0].parts[i].imageOnPaint != null) {
							
							bikes[0].parts[i].imageOnPaint.texture = Resources.Load("customPaint/"+t) as Texture;
							bikes[0].parts[i].imageOnPaint.color = bikes[numBike].parts[i].lastBuyedColor;
						}
					}
					catch(Exception) {
					}
					
					bikes[numBike].parts[i].material.mainTexture = Resources.Load("customPaint/"+t) as Texture;
				}
			}
		}
		else {
			
			// With no file yet, the materials' current colors become the last-bought state.
			// saveColor then writes the file and calls loadColor again, which takes the read
			// branch.
			for(int i = 0; i < bikes[numBike].parts.Length; ++i ) {
				
				bikes[numBike].parts[i].lastBuyedColor = bikes[numBike].parts[i].material.color;
				bikes[numBike].parts[i].lastBuyedTextureFilename = "none";
			}
			saveColor();
		}
		
	}
	
	
	/// <summary>
	/// Converts the one-based stored bike number to an array index, so 1 becomes 0.
	/// </summary>
	public virtual int PrefsToArray(int num) {
		
		return num - 1;
		
	}
}
