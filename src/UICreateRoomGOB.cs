/*
 * Lists players in a room lobby. Slot 0 always shows the local login, and add fills slots 1 to 5
 * in order; clearPlayerList, which open calls, empties them again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class player
{
	public Text login;

	public string deviceID;

	public GameObject go;
}

[Serializable]
public class UICreateRoomGOB : MonoBehaviour
{
	public player[] players;

	/// <summary>
	/// Number of remote slots filled; slot lastNum + 1 is the next free one.
	/// </summary>
	public int lastNum;

	public UICreateRoomGOB()
	{
	}

	public virtual void Start()
	{
		players[0].login.text = Player.login;
		lastNum = 0;
	}

	public virtual void open()
	{
		players[0].login.text = Player.login;
		gameObject.active = true;
		clearPlayerList();
	}

	private void clearPlayerList()
	{
		for (int i = 1; i < players.Length; i++)
		{
			players[i].login.text = string.Empty;
			players[i].deviceID = string.Empty;
			players[i].go.active = false;
		}
		lastNum = 0;
	}

	public virtual void add(string login, string deviceID)
	{
		// Caps the list at five remote players, so players needs at least six entries.
		if (lastNum < 5)
		{
			players[lastNum + 1].login.text = login;
			players[lastNum + 1].deviceID = deviceID;
			players[lastNum + 1].go.active = true;
			lastNum++;
		}
	}

	public virtual bool checkLogin(string login)
	{
		// Checks every slot, including slot 0 and cleared ones, by comparing displayed text.
		for (int num = 0; num < players.Length; num++)
		{
			if (players[num].login.text == login)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void Update()
	{
	}
}
