/*
 * Sets up a level scene and handles what happens when a run ends. Start logs a level-start event,
 * spawns the trigger prefab that matches the loaded scene, and counts a new game unless ResetDeath
 * says this load is a second-chance reload. RestartLevel either reloads the scene or goes back to
 * the Splash scene. A second chance can be paid for with gold or granted after a rewarded ad. When
 * the ad is used, Update polls ad.stateAd after ShowAd. Either way SeconChanseTrain writes score,
 * missions, frame and energy to PlayerPrefs, then reloads the scene so the new scene can resume
 * from them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class Restart : MonoBehaviour
{
	public GameObject prefabLoad;

	/// <summary>
	/// Indices 0 to 8 match Level_01 to Level_09 and index 9 matches Level_11, so Level_11 needs at
	/// least ten entries. Any other scene name spawns nothing and leaves trig null.
	/// </summary>
	public GameObject[] prefabTrigger;

	public Damage dmg;

	private GameObject trig;

	public ControllerStates cont;

	/// <summary>
	/// Set by ShowAd. Update acts only while this flag and ad.stateAd are both true.
	/// </summary>
	private bool startShowAd;

	public UnityAds ad;

	public virtual void Start()
	{
		// The level number sent is the build index minus one, so a scene at build index 3 reports
		// level 2.
		UnityEngine.Analytics.Experimental.AnalyticsEvent.LevelStart(Application.loadedLevel - 1, Locations.getNameByNameScene(Application.loadedLevelName), ((System.Collections.Generic.IDictionary<string, object>)(null)));
		string loadedLevelName = Application.loadedLevelName;
		if (loadedLevelName == "Level_01")
		{
			trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[0]);
		}
		else
		{
			if (loadedLevelName == "Level_02")
			{
				trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[1]);
			}
			else
			{
				if (loadedLevelName == "Level_03")
				{
					trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[2]);
				}
				else
				{
					if (loadedLevelName == "Level_04")
					{
						trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[3]);
					}
					else
					{
						if (loadedLevelName == "Level_05")
						{
							trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[4]);
						}
						else
						{
							if (loadedLevelName == "Level_06")
							{
								trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[5]);
							}
							else
							{
								if (loadedLevelName == "Level_07")
								{
									trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[6]);
								}
								else
								{
									if (loadedLevelName == "Level_08")
									{
										trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[7]);
									}
									else
									{
										if (loadedLevelName == "Level_09")
										{
											trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[8]);
										}
										else
										{
											if (loadedLevelName == "Level_11")
											{
												trig = (GameObject)UnityEngine.Object.Instantiate(prefabTrigger[9]);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// On a second-chance reload ResetDeath is 1, so the same run is not counted twice in
		// Stats.gamePlayed.
		if (PlayerPrefs.GetInt("ResetDeath") != 1)
		{
			Stats.gamePlayed++;
			Stats.updateConfig();
		}
	}

	/// <summary>
	/// A strength above 1 resets ResetDeath, updates the damage and reloads the same scene. A
	/// strength of 1 or less sends the player back to the menu.
	/// </summary>
	public virtual void RestartLevel()
	{
		if (Player.GetCurrentStrength() > 1)
		{
			PlayerPrefs.SetInt("ResetDeath", 0);
			dmg.UpdateDamage();
			ReloadLevel();
		}
		else
		{
			BackInMenu();
		}
	}

	public virtual void BackInMenu()
	{
		// Clearing ResetDeath makes the next level load start a fresh game. LevelForLoad and
		// BuyEnergy are set or removed before the Splash scene loads.
		PlayerPrefs.SetInt("ResetDeath", 0);
		PlayerPrefs.SetString("LevelForLoad", "Level_00");
		PlayerPrefs.DeleteKey("BuyEnergy");
		Application.LoadLevel("Splash");
	}

	public virtual void ReloadLevel()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public virtual void Update()
	{
		// Fires once per ad. Both flags are cleared right after the second chance starts, so later
		// frames do nothing until ShowAd is called again.
		if (startShowAd && ad.stateAd)
		{
			SeconChanseTrain();
			startShowAd = false;
			ad.stateAd = false;
		}
	}

	public virtual void ShowAd()
	{
		ad.ShowRewardedAd();
		startShowAd = true;
	}

	public virtual void BuyGoldSecondChance()
	{
		// Calls Player.buyItemByGold with 2, then takes the same second-chance path as a finished
		// ad.
		Player.buyItemByGold(2);
		SeconChanseTrain();
	}

	public virtual void SeconChanseTrain()
	{
		UnityEngine.Analytics.Experimental.AnalyticsEvent.AdStart(true, UnityEngine.Analytics.Experimental.AdvertisingNetwork.UnityAds, ((!(("SecondChance_" + Application.loadedLevelName) == "EditorPlay")) ? "Regular" : "Editor"), ((System.Collections.Generic.IDictionary<string, object>)(null)));
		Score score = (Score)cont.gameObject.GetComponent("Score");
		PlayerPrefs.SetInt("PrevioseScore", (int)score.curScore);
		PlayerPrefs.SetInt("PrevioseBestScore", (int)score.bestScore);
		// The resume frame is stored five frames past the current one; for example, frame 120 is
		// saved as 125.
		PlayerPrefs.SetInt("PrevioseFrame", cont.currentFrame + 5);
		// The reloaded scene uses this flag to skip counting a new game and to keep the saved
		// progress. OutResults, RestartLevel and BackInMenu clear it again.
		PlayerPrefs.SetInt("ResetDeath", 1);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("Restart", 1);
		Analytics.CustomEvent("Restart with ads", dictionary);
		string completed = string.Empty;
		// Builds one character per mission, '1' for completed in this run and '0' otherwise;
		// [true, false, true, false] gives "1010". Score.Start reads this string back after the
		// reload.
		for (int i = 0; i < score.mission.curMission.Length; i++)
		{
			if (score.completedOnGame[i])
			{
				completed = completed + "1";
			}
			else
			{
				completed = completed + "0";
			}
		}
		PlayerPrefs.SetString("PrevCompletedMission", completed);
		PlayerPrefs.SetInt("PrevioseEnergy", (int)cont.E.difEnergy);
		PlayerPrefs.SetInt("PrevioseSpeedRegen", (int)cont.E.speedRegen);
		// Must come last, so every PlayerPrefs value is written before the reloaded scene's Start
		// methods read them.
		ReloadLevel();
	}
}
