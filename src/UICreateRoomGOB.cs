using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the room list. Slot 0 is the local player.
/// </summary>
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

	public int lastNum;

	public UICreateRoomGOB()
	{
	}

	public virtual void Start()
	{
		players[0x0].login.text = Player.login;
		lastNum = 0x0;
	}

	public virtual void open()
	{
		players[0x0].login.text = Player.login;
		((Component)this).gameObject.active = true;
		clearPlayerList();
	}

	private void clearPlayerList()
	{
		// Starts at 1 so the local player's row stays.
		for (int i = 0x1; i < players.Length; i++)
		{
			players[i].login.text = string.Empty;
			players[i].deviceID = string.Empty;
			players[i].go.active = false;
		}
		lastNum = 0x0;
	}

	public virtual void add(string login, string deviceID)
	{
		// At most five others fill slots 1 to 5; later calls are ignored. players needs at least
		// six entries.
		if (lastNum < 0x5)
		{
			players[lastNum + 0x1].login.text = login;
			players[lastNum + 0x1].deviceID = deviceID;
			players[lastNum + 0x1].go.active = true;
			lastNum++;
		}
	}

	public virtual bool checkLogin(string login)
	{
		// Includes slot 0, so the local login counts as present.
		for (int num = 0x0; num < players.Length; num++)
		{
			if (RuntimeServices.EqualityOperator(players[num].login.text, login))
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
