/*
 * Shows the player's profile from the static Player data. Login, rating and rank are copied when
 * the window opens, while Update eases the rank bar, mirrors any account error and rewrites the
 * top place every frame. setTOPPlayer fetches the top-100 list through Server and fills two
 * parallel text columns, and updateLogin sends a new login when it is short enough.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


using UnityEngine.UI;

[System.Serializable]
public class UIProfile : MonoBehaviour {
	
	public InputField login;
	public Text raiting;
	public Text topPlace;
	public Text rankUI;
	public Text topPlayers;
	public Text topScores;
	
	public Image fillProgress;
	public Text errorMsg;
	
	public Text idTest;
	
	public GameObject NoConnect;
	
	public bool isFirstStart = true;
	
	/// <summary>
	/// Holds the Time.time of the last place refresh, not a frame delta.
	/// </summary>
	private float deltaTime = 0.0f;
	
	public virtual void Start() {
		
		setProfieWindow();
		Debug.Log("LOGIN: " + Player.login);
		
		idTest.text = "ID" + Player.id;
		
		if(Application.internetReachability == NetworkReachability.NotReachable) NoConnect.SetActive(true);
	}
	
	public virtual void OnEnable() {
		
		fillProgress.fillAmount = 0;
		
		setProfieWindow();
	}
	
	public virtual void Update() {
		
		// Each frame closes 2 × deltaTime of the gap toward getDeltaRank. OnEnable resets the bar
		// to 0, so it refills on every open.
		fillProgress.fillAmount = Mathf.Lerp(fillProgress.fillAmount, Player.getDeltaRank(), 2 * Time.deltaTime);
		// Если есть ошибка
		if(Player.accountError != string.Empty) errorMsg.text = Player.accountError;
		
		// Rewriting the place every frame keeps it in step with Player.place between the throttled
		// refreshes.
		topPlace.text = "#" + Player.place;
	}
	
	
	public virtual void setProfieWindow() {
		
		login.text = Player.login;
		raiting.text = string.Empty + Player.raiting;
		rankUI.text = Player.getRank();
		
		// Если прошло более 15 секунд или окно открывается впервые
		if(Time.time - deltaTime > 15 || (isFirstStart && Application.internetReachability != NetworkReachability.NotReachable)) {
			
			// deltaTime starts at 0, so an offline first open still refreshes once Time.time has
			// passed 15 s.
			setPlayerPlace();
			
			deltaTime = Time.time;
			isFirstStart = false;
		}
	}
	
	private void setPlayerPlace() {
		
		topPlace.text = "#" + Player.place;
	}
	
	public virtual IEnumerator setTOPPlayer() {
		
		// Список игроков
		yield return StartCoroutine(getTOPPlayers());
		
		string s = Server.file.text;
		Debug.Log(s);
		
		topPlayers.text = string.Empty;
		topScores.text = string.Empty;
		
		// An ERROR reply leaves both columns blank.
		if(s == "ERROR") yield break;
		
		XMLParse parseTop =  new XMLParse();
		parseTop.setXml(s);
		
		// Наполнение таблицы
		for(int i = 0; i < 100; ++i) {
			
			// Reads item_0 to item_99 and shows at most 12 login characters, so a 15-character
			// login appears as its first 12 after its rank #n.
			string l = null;
			l = parseTop.getValue("/response/item_" + i + "/login");
			
			int len =  l.Length;
			if(len > 12) len = 12;
			else len = l.Length;
			
			
			topPlayers.text += "#" + (i + 1) + "  " + l.Substring(0, len) + "\n";
			topScores.text += parseTop.getValue("/response/item_" + i + "/rating") + "\n";
		}
		
		
		
		
	}
	
	private IEnumerator getTOPPlayers() {
		
		yield return StartCoroutine(Server.Send("/v1/users/top-100"));
	}
	
	public virtual void updateLogin() {
		
		errorMsg.text = string.Empty;
		
		// Allows up to 13 characters, as the message says.
		if(login.text.Length <= 13) {
			
			StartCoroutine(Player.changePlayerlogin(login.text));
			errorMsg.text = string.Empty;
		}
		else errorMsg.text = "No more than 13 characters!";
		
	}
	
}
