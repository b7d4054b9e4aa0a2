/*
 * Keeps the score for one ride. Each frame Update reads ControllerStates. While both wheels are
 * off the ground, Jump_score records the jump and air tricks into the trick array, Named refreshes
 * the trick label, and CurrentScore adds points. When the bike lands after any trick, LineEnd
 * closes the line with the combo multiplier and checks missions, and the per-jump trackers are
 * reset. At trigger 3 the result is sent to the leaderboard, missions and stats are saved, and
 * this happens only once. The line array holds closed-line scores, and curScore equals their sum
 * after each LineEnd. Start restores what Restart saved for a second chance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

using UnityEngine.UI;

public class Score : MonoBehaviour
{
	public ControllerStates cont;

	public GameObject transaction;

	public Text text;

	public Text scre;

	public Text comboText;

	public float curCombo = 1f;

	public GameObject Results;

	public Text[] result;

	public GameObject newRecord;

	/// <summary>
	/// trick[0] holds the jump code and trick[1] to trick[sum] hold air tricks in the order they
	/// happened. A zero marks the end for CheckCombo. The landing reset clears indices 0 to 19.
	/// </summary>
	public int[] trick;

	/// <summary>
	/// Code of the most recently recorded trick. A trick held over many frames is therefore added
	/// once, not every frame.
	/// </summary>
	private int last;

	/// <summary>
	/// Rotation stage reached by the current twist-type trick: 0, then 2, 3, 4 and 5. Each stage
	/// adds one more copy of the trick code.
	/// </summary>
	private int lastWhip;

	/// <summary>
	/// Same staging as lastWhip, but driven by cont.tr.angleBar.
	/// </summary>
	private int lastBar;

	/// <summary>
	/// Number of air tricks recorded in this jump, which is also the last used index of trick.
	/// </summary>
	private int sum;

	private string namedTricks;

	/// <summary>
	/// Time at which deltaTrick was first seen. Used to require a num_trick value to stay for more
	/// than 0.1 s before it counts.
	/// </summary>
	private float deltaTime;

	private int deltaTrick;

	public float curScore;

	public float bestScore;

	public float[] countScore;

	private bool finish;

	/// <summary>
	/// Closed-line scores in order. The first zero entry is the next free slot.
	/// </summary>
	public float[] line;

	public string[] lineName;

	private int r;

	public MissionOnLevel mission;

	public GameObject visualComplete;

	/// <summary>
	/// Total at the last landing. The "+N" shown in the air is the gain over this value.
	/// </summary>
	private int lastScore;

	/// <summary>
	/// Missions met during this run. They are written to PlayerPrefs only by CheckMission at the
	/// finish.
	/// </summary>
	public bool[] completedOnGame = new bool[4];

	public int[] countTricksMissions = new int[4];

	public float otherLines;

	private bool fU;

	public virtual void Start()
	{
		// A second-chance reload resumes with the score and missions that Restart saved; the
		// resumed score stands as a line already closed.
		if (PlayerPrefs.GetInt("ResetDeath") == 1)
		{
			curScore = line[0] = PlayerPrefs.GetInt("PrevioseScore");
			bestScore = PlayerPrefs.GetInt("PrevioseBestScore");
			string completed = PlayerPrefs.GetString("PrevCompletedMission");
			// Reads one character per mission as Restart wrote it; for example, "0100" marks only
			// mission 1 as done.
			for (int i = 0; i < completed.Length; i++)
			{
				completedOnGame[i] = completed[i] == '1';
			}
		}
	}
	
	public virtual void Update()
	{
		if (cont.rbody != null)
		{
			// Airborne frame, which also needs trigger below 2 and a started run. With curScore
			// 1234.6 and lastScore 1000, the label reads "+234".
			if (!cont.FGround && !cont.RGround && cont.trigger < 2 && cont.START)
			{
				Jump_score();
				Named();
				CurrentScore();
				if (Mathf.Floor(curScore-lastScore) > 0)
				{
					scre.text = "+" + Mathf.Floor(curScore - lastScore);
				}
				return;
			}
			// Landing ends a line if any air trick or a jump code was recorded. A jump code in
			// trick[0] adds one to the trick count sent to analytics.
			if ((cont.FGround && cont.RGround && sum != 0) || (cont.FGround && cont.RGround && trick[0] != 0))
			{
				if (scre.text != "+0")
				{
					transaction.SetActive(true);
				}
				if (trick[0] != 0)
				{
					sum++;
				}
				if (sum != 0)
				{
					Dictionary<string,object> dictionary = new Dictionary<string, object>();
					dictionary.Add("Tricks in line", sum);
					Analytics.CustomEvent("Tricks", dictionary);
				}
				// LineEnd runs before the reset below, so the finished line still has its combo
				// and trick name when it is stored.
				LineEnd();
				r = 0;
				while (r < 20)
				{
					trick[r] = 0;
					r++;
				}
				fU = false;
				sum = 0;
				last = 0;
				lastWhip = 0;
				lastBar = 0;
				// Starting from the landed total makes the next jump's "+N" begin at zero.
				lastScore = (int)curScore;
				scre.text = Mathf.Floor(curScore).ToString();
				return;
			}
			// The finish flag makes this block run once. In the EditorPlay scene no score is
			// submitted and no missions are saved, but results are still recorded.
			if (cont.trigger == 3 && !finish)
			{
				if (Application.loadedLevelName != "EditorPlay")
				{
					SA.Common.Pattern.Singleton <GooglePlayManager>.Instance.SubmitScoreById(Locations.getLeaderboardIDByNameScene(Application.loadedLevelName), (long)curScore, string.Empty);
					CheckMission();
				}
				OutResults();
				finish = true;
				return;
			}
			// Landing with nothing scored while "+0" is shown replaces the label with the total.
			if ((cont.FGround && cont.RGround) && scre.text == "+0")
			{
				transaction.SetActive(true);
				scre.text = Mathf.Floor(curScore).ToString();
				return;
			}
		}
	}

	public virtual void CheckMission()
	{
		int completed = 0;
		// Counts every mission saved as complete, over missions 0 to 11 on Level_01 to Level_11,
		// before adding the new ones from this run. The loops do not go past those bounds.
		for (int i = 0; i < 11; i++)
		{
			for (int j = 0; j < 12; j++)
			{
				if (PlayerPrefs.GetInt(("CompleteMission_" + j) + "_Level_" + (i + 1).ToString("00")) == 1)
				{
					completed++;
				}
			}
		}
		for (int k = 0; k < mission.curMission.Length; k++)
		{
			// Only missions met in this run and not yet saved are stored. The key uses
			// LevelOnMission_<scene> * 4 + k, so mission set 2, mission 1 writes
			// CompleteMission_9_<scene>.
			if (!mission.completedMission[k] && completedOnGame[k])
			{
				mission.completedMission[k] = true;
				PlayerPrefs.SetInt(((("CompleteMission_" + ((PlayerPrefs.GetInt("LevelOnMission_" + Application.loadedLevelName) * 4) + k)) + "_") + Application.loadedLevelName), 1);
				completed++;
				// completed counts saved plus new missions. At 10 or more the first achievement
				// unlocks once, guarded by Achiv_3. The second is checked only in the else branch
				// and only at exactly 120.
				if (completed >= 10 && !PlayerPrefs.HasKey("Achiv_3"))
				{
					SA.Common.Pattern.Singleton <GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_3");
					PlayerPrefs.SetInt("Achiv_3", 1);
				}
				else
				{
					if (completed == 120 && !PlayerPrefs.HasKey("Achiv_4"))
					{
						SA.Common.Pattern.Singleton <GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_4");
						PlayerPrefs.SetInt("Achiv_4", 1);
					}
				}
			}
		}
		mission.VisibleCompleted();
	}

	public virtual void LineEnd()
	{
		otherLines = 0;
		int i;
		// Sums the earlier lines up to the first zero slot. With line [300, 0, ...], curScore 500
		// and curCombo 1.4, the new line is (500 - 300) * 1.4 = 280 and curScore becomes 580. A
		// free zero slot must exist.
		for (i = 0; line[i] != 0; i++)
		{
			otherLines += line[i];
		}
		if (line[i] == 0)
		{
			line[i] = (curScore - otherLines) * curCombo;
			lineName[i] = NameTrick.NamedTrick();
			curScore = 0;
			for (int j = 0; j < line.Length; j++)
			{
				curScore += line[j];
			}
		}
		// bestScore tracks the best single line, not the total.
		bestScore = Mathf.Max(bestScore, line[i]);
		bool missionCompleted = false;
		// Mission checks are skipped while a ContestID or IContestID key exists.
		if (!PlayerPrefs.HasKey("ContestID") && !PlayerPrefs.HasKey("IContestID"))
		{
			for (int k = 0; k < mission.curMission.Length; k++)
			{
				if (completedOnGame[k] || mission.completedMission[k])
				{
					continue;
				}
				// Type 0 needs a line whose name matches the mission trick, ignoring case, so
				// lineName must have as many entries as line. Type 1 compares the best line and
				// type 2 the running total against the mission's target.
				if (mission.curMission[k].typeMission == 0)
				{
					for (int l = 0; l < line.Length; l++)
					{
						if (lineName[l].ToLower() == mission.curMission[k].originalNameTrick.ToLower())
						{
							missionCompleted = true;
							completedOnGame[k] = true;
						}
					}
				}
				else
				{
					if (mission.curMission[k].typeMission == 1)
					{
						if (mission.curMission[k].bestScore <= bestScore)
						{
							missionCompleted = true;
							completedOnGame[k] = true;
						}
					}
					else
					{
						if (mission.curMission[k].typeMission == 2 && mission.curMission[k].scoreOnLevel <= curScore)
						{
							missionCompleted = true;
							completedOnGame[k] = true;
						}
					}
				}
			}
			if (missionCompleted)
			{
				visualComplete.SetActive(true);
			}
		}
		// Clearing num_spin lets the next jump's spin be scored and named from scratch.
		cont.num_spin = 0;
	}

	public virtual void OutResults()
	{
		// Clearing ResetDeath makes the next load count as a new game.
		PlayerPrefs.SetInt("ResetDeath", 0);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("Level Score", curScore);
		dictionary.Add("Best Score", bestScore);
		Analytics.CustomEvent("Score", dictionary);
		Stats.AddLevelScore((int)curScore);
		Stats.AddBestScore((int)bestScore);
		// The GamePlayed counter drives two one-time achievements. 100 or more unlocks the first.
		// The 500 check runs only when the first does not fire, for example at 500 with Achiv_1
		// already set.
		PlayerPrefs.SetInt("GamePlayed", PlayerPrefs.GetInt("GamePlayed") + 1);
		if (PlayerPrefs.GetInt("GamePlayed") >= 100 && !PlayerPrefs.HasKey("Achiv_1"))
		{
			SA.Common.Pattern.Singleton <GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_1");
			PlayerPrefs.SetInt("Achiv_1", 1);
		}
		else
		{
			if (PlayerPrefs.GetInt("GamePlayed") >= 500 && !PlayerPrefs.HasKey("Achiv_2"))
			{
				SA.Common.Pattern.Singleton <GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_2");
				PlayerPrefs.SetInt("Achiv_2", 1);
			}
			else
			{
				Debug.Log("Game played: " + PlayerPrefs.GetInt("GamePlayed"));
			}
		}
	}

	public virtual void CheckBestScore()
	{
		// Raises bestScore to the highest closed line.
		for (int i = 0; i < line.Length; i++)
		{
			bestScore = Mathf.Max(bestScore, line[i]);
		}
	}

	public virtual void CheckCombo()
	{
		// Counts trick[0] plus each air trick that differs from the one before it, stopping at the
		// first zero. For [3, 2, 2, 4, 0] that gives 3, so curCombo = 0.8 + 0.2 * 3 = 1.4 and the
		// label shows "X1.4". A single trick gives exactly 1.
		int i = 1;
		int tricks = 0;
		int lastTrick = -1;
		if (trick[0] != 0)
		{
			tricks++;
		}
		while (trick[i] != 0)
		{
			if (trick[i] != 0 && trick[i] != lastTrick)
			{
				tricks++;
				lastTrick = trick[i];
			}
			i++;
		}
		if (tricks != 0)
		{
			curCombo = 0.8f + 0.2f * tricks;
			comboText.text = "X" + curCombo;
		}
		else
		{
			curCombo = 1;
			comboText.text = string.Empty;
		}
	}

	public virtual void CurrentScore()
	{
		// fU makes the spin bonus, which is 90 times the weight, apply once per jump with a spin.
		// Values of 100 and above are the 1.7x versions.
		if (!fU && cont.num_spin != 0)
		{
			if (cont.num_spin == 10)
			{
				curScore = curScore + countScore[0] * 90;
			}
			else
			{
				if (cont.num_spin == 11)
				{
					curScore = curScore + countScore[1] * 90;
				}
				else
				{
					if (cont.num_spin == 12)
					{
						curScore = curScore + countScore[2] * 90;
					}
					else
					{
						if (cont.num_spin == 13)
						{
							curScore = curScore + countScore[2] * 90;
						}
						else
						{
							if (cont.num_spin == 14)
							{
								curScore = curScore + countScore[4] * 90;
							}
							else
							{
								if (cont.num_spin == 15)
								{
									curScore = curScore + countScore[22] * 90;
								}
								else
								{
									if (cont.num_spin == 100)
									{
										curScore = curScore + countScore[0] * 1.7f * 90;
									}
									else
									{
										if (cont.num_spin == 110)
										{
											curScore = curScore + countScore[1] * 1.7f * 90;
										}
										else
										{
											if (cont.num_spin == 120)
											{
												curScore = curScore + countScore[2] * 1.7f * 90;
											}
											else
											{
												if (cont.num_spin == 130)
												{
													curScore = curScore + countScore[2] * 1.7f * 90;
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
			fU = true;
		}
		// Held tricks earn their countScore weight times 90 per second, scaled by the frame time;
		// weight 2 over 0.02 s adds 3.6. Code 51 pays 1.2 times the rate of 5.
		if (cont.tr.trick == 1 || cont.tr.trick == 101)
		{
			curScore = curScore + countScore[5] * 90 * Time.deltaTime;
		}
		else
		{
			if (cont.tr.trick == 5)
			{
				curScore = curScore + countScore[6] * 90 * Time.deltaTime;
			}
			else
			{
				if (cont.tr.trick == 51)
				{
					curScore = curScore + countScore[6] * 1.2f * 90 * Time.deltaTime;
				}
				else
				{
					if (cont.tr.trick == 3)
					{
						curScore = curScore + countScore[7] * 90 * Time.deltaTime;
					}
					else
					{
						// This branch tests cont.num_trick, not cont.tr.trick.
						if (cont.num_trick == 31 || cont.num_trick == 32)
						{
							curScore = curScore + countScore[8] * 90 * Time.deltaTime;
						}
						else
						{
							// Tricks 6 and 61 score only with standLeg 1. With the other leg they
							// match none of the later branches and add nothing.
							if (cont.tr.trick == 6 && cont.standLeg == 1)
							{
								if (cont.tr.num_tw > 1)
								{
									// With more than one twist the rate is (weight - 1.2) * num_tw
									// / 1.7 * 90. Weight 2 with num_tw 3 gives 0.8 * 3 / 1.7 * 90
									// ≈ 127 points per second.
									curScore = curScore + (countScore[9] - 1.2f) * cont.tr.num_tw / 1.7f * 90 * Time.deltaTime;
								}
								else
								{
									curScore = curScore + countScore[9] * 90 * Time.deltaTime;
								}
							}
							else
							{
								if (cont.tr.trick == 61 && cont.standLeg == 1)
								{
									if (cont.tr.num_tw > 1)
									{
										curScore = curScore + (countScore[9] - 1.2f) * cont.tr.num_tw / 1.7f * 90 * Time.deltaTime;
									}
									else
									{
										curScore = curScore + (countScore[9] - 0.2f) * 90 * Time.deltaTime;
									}
								}
								else
								{
									if (cont.tr.trick == 50)
									{
										curScore = curScore + countScore[10] * 90 * Time.deltaTime;
									}
									else
									{
										if (cont.tr.trick == 60)
										{
											curScore = curScore + countScore[11] * 90 * Time.deltaTime;
										}
										else
										{
											if (cont.tr.trick == 7)
											{
												curScore = curScore + countScore[12] * 90 * Time.deltaTime;
											}
											else
											{
												if (cont.tr.trick == 8)
												{
													curScore = curScore + countScore[13] * 90 * Time.deltaTime;
												}
												else
												{
													if (cont.tr.trick == 9)
													{
														curScore = curScore + countScore[14] * 90 * Time.deltaTime;
													}
													else
													{
														if (cont.tr.trick == 10)
														{
															curScore = curScore + countScore[15] * 90 * Time.deltaTime;
														}
														else
														{
															if (cont.tr.trick == 11)
															{
																curScore = curScore + countScore[16] * 90 * Time.deltaTime;
															}
															else
															{
																if (cont.tr.trick == 12)
																{
																	curScore = curScore + countScore[17] * 90 * Time.deltaTime;
																}
																else
																{
																	if (cont.tr.trick == 13)
																	{
																		if (cont.tr.angleDecade < 360)
																		{
																			curScore = curScore + countScore[18] * 90 * Time.deltaTime;
																		}
																		else
																		{
																			// Trick 13 pays 1.2 times its weight once
																			// angleDecade reaches 360.
																			curScore = curScore + countScore[18] * 1.2f * 90 * Time.deltaTime;
																		}
																	}
																	else
																	{
																		if (cont.tr.trick == 14)
																		{
																			curScore = curScore + countScore[19] * 90 * Time.deltaTime;
																		}
																		else
																		{
																			if (cont.tr.trick == 15)
																			{
																				curScore = curScore + countScore[20] * 90 * Time.deltaTime;
																			}
																			else
																			{
																				if (cont.tr.trick == 16)
																				{
																					curScore = curScore + countScore[21] * 90 * Time.deltaTime;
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
										}
									}
								}
							}
						}
					}
				}
			}
		}
		scre.text = Mathf.Floor(curScore).ToString();
	}

	public virtual void Jump_score()
	{
		// Sets the jump code from num_spin. Spins 12 and 13 swap between codes 3 and 4 when
		// standLeg is 2, and likewise 120 and 130 between 30 and 40. Any other value leaves
		// trick[0] unchanged.
		if (cont.num_spin == 10)
		{
			trick[0] = 1;
		}
		else
		{
			if (cont.num_spin == 11)
			{
				trick[0] = 2;
			}
			else
			{
				if ((cont.num_spin == 12 && cont.standLeg == 1) || (cont.num_spin == 13 && cont.standLeg == 2))
				{
					trick[0] = 3;
				}
				else
				{
					if ((cont.num_spin == 13 && cont.standLeg == 1) || (cont.num_spin == 12 && cont.standLeg == 2))
					{
						trick[0] = 4;
					}
					else
					{
						if (cont.num_spin == 14)
						{
							trick[0] = 5;
						}
						else
						{
							if (cont.num_spin == 15)
							{
								trick[0] = 6;
							}
							else
							{
								if (cont.num_spin == 100)
								{
									trick[0] = 7;
								}
								else
								{
									if (cont.num_spin == 110)
									{
										trick[0] = 20;
									}
									else
									{
										if ((cont.num_spin == 120 && cont.standLeg == 1) || (cont.num_spin == 130 && cont.standLeg == 2))
										{
											trick[0] = 30;
										}
										else
										{
											if ((cont.num_spin == 130 && cont.standLeg == 1) || (cont.num_spin == 120 && cont.standLeg == 2))
											{
												trick[0] = 40;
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
		// Tricks 5 and 51 give code 2 or 21 depending on standLeg. The code is added once when the
		// trick begins, then once more each time angleBar enters 390–720, 750–1050, 1120–1400 and
		// above 1500, in that order. For example, angleBar 800 with lastBar 2 adds a copy and
		// moves lastBar to 3.
		if ((cont.tr.trick == 5 && cont.standLeg == 1) || (cont.tr.trick == 51 && cont.standLeg == 2))
		{
			if (last != 2)
			{
				sum++;
				trick[sum] = 2;
			}
			lastWhip = 0;
			if (!(cont.tr.angleBar <= 390) && !(cont.tr.angleBar >= 720) && lastBar == 0)
			{
				sum++;
				trick[sum] = 2;
				lastBar = 2;
			}
			else
			{
				if (!(cont.tr.angleBar <= 750) && !(cont.tr.angleBar >= 1050) && lastBar == 2)
				{
					sum++;
					trick[sum] = 2;
					lastBar = 3;
				}
				else
				{
					if (!(cont.tr.angleBar <= 1120) && !(cont.tr.angleBar >= 1400) && lastBar == 3)
					{
						sum++;
						trick[sum] = 2;
						lastBar = 4;
					}
					else
					{
						if (!(cont.tr.angleBar <= 1500) && lastBar == 4)
						{
							sum++;
							trick[sum] = 2;
							lastBar = 5;
						}
					}
				}
			}
			last = 2;
		}
		else
		{
			if ((cont.tr.trick == 51 && cont.standLeg == 1) || (cont.tr.trick == 5 && cont.standLeg == 2))
			{
				if (last != 21)
				{
					sum++;
					trick[sum] = 21;
				}
				lastWhip = 0;
				if (!(cont.tr.angleBar <= 390) && !(cont.tr.angleBar >= 720) && lastBar == 0)
				{
					sum++;
					trick[sum] = 21;
					lastBar = 2;
				}
				else
				{
					if (!(cont.tr.angleBar <= 750) && !(cont.tr.angleBar >= 1050) && lastBar == 2)
					{
						sum++;
						trick[sum] = 21;
						lastBar = 3;
					}
					else
					{
						if (!(cont.tr.angleBar <= 1120) && !(cont.tr.angleBar >= 1400) && lastBar == 3)
						{
							sum++;
							trick[sum] = 21;
							lastBar = 4;
						}
						else
						{
							if (!(cont.tr.angleBar <= 1500) && lastBar == 4)
							{
								sum++;
								trick[sum] = 21;
								lastBar = 5;
							}
						}
					}
				}
				last = 21;
			}
			else
			{
				// Same staging on angleTw with lastWhip. angleTw is reset when the trick first
				// appears, so counting starts from zero. The first window ends at 710.
				if ((cont.tr.trick == 6 && cont.standLeg == 1) || (cont.tr.trick == 61 && cont.standLeg == 2))
				{
					if (last != 4)
					{
						sum++;
						trick[sum] = 4;
						cont.tr.angleTw = 0;
					}
					lastBar = 0;
					if (!(cont.tr.angleTw <= 390) && !(cont.tr.angleTw >= 710) && lastWhip == 0)
					{
						sum++;
						trick[sum] = 4;
						lastWhip = 2;
					}
					else
					{
						if (!(cont.tr.angleTw <= 750) && !(cont.tr.angleTw >= 1050) && lastWhip == 2)
						{
							sum++;
							trick[sum] = 4;
							lastWhip = 3;
						}
						else
						{
							if (!(cont.tr.angleTw <= 1120) && !(cont.tr.angleTw >= 1400) && lastWhip == 3)
							{
								sum++;
								trick[sum] = 4;
								lastWhip = 4;
							}
							else
							{
								if (!(cont.tr.angleTw <= 1500) && lastWhip == 4)
								{
									sum++;
									trick[sum] = 4;
									lastWhip = 5;
								}
							}
						}
					}
					last = 4;
				}
				else
				{
					if ((cont.tr.trick == 61 && cont.standLeg == 1) || (cont.tr.trick == 6 && cont.standLeg == 2))
					{
						if (last != 41)
						{
							sum++;
							trick[sum] = 41;
							cont.tr.angleTw = 0;
						}
						lastBar = 0;
						if (!(cont.tr.angleTw <= 390) && !(cont.tr.angleTw >= 710) && lastWhip == 0)
						{
							sum++;
							trick[sum] = 41;
							lastWhip = 2;
						}
						else
						{
							if (!(cont.tr.angleTw <= 750) && !(cont.tr.angleTw >= 1050) && lastWhip == 2)
							{
								sum++;
								trick[sum] = 41;
								lastWhip = 3;
							}
							else
							{
								if (!(cont.tr.angleTw <= 1120) && !(cont.tr.angleTw >= 1400) && lastWhip == 3)
								{
									sum++;
									trick[sum] = 41;
									lastWhip = 4;
								}
								else
								{
									if (!(cont.tr.angleTw <= 1500) && lastWhip == 4)
									{
										sum++;
										trick[sum] = 41;
										lastWhip = 5;
									}
								}
							}
						}
						last = 41;
					}
					else
					{
						// Trick 13 uses the same windows on angleDecade with strict bounds.
						if (cont.tr.trick == 13)
						{
							if (last != 13)
							{
								sum++;
								trick[sum] = 13;
							}
							lastBar = 0;
							if (cont.tr.angleDecade > 390 && cont.tr.angleDecade < 710 && lastWhip == 0)
							{
								sum++;
								trick[sum] = 13;
								lastWhip = 2;
							}
							else
							{
								if (cont.tr.angleDecade > 750 && cont.tr.angleDecade < 1050 && lastWhip == 2)
								{
									sum++;
									trick[sum] = 13;
									lastWhip = 3;
								}
								else
								{
									if (cont.tr.angleDecade > 1120 && cont.tr.angleDecade < 1400 && lastWhip == 3)
									{
										sum++;
										trick[sum] = 13;
										lastWhip = 4;
									}
									else
									{
										if (cont.tr.angleDecade > 1500 && lastWhip == 4)
										{
											sum++;
											trick[sum] = 13;
											lastWhip = 5;
										}
									}
								}
							}
							last = 13;
						}
						else
						{
							// Single-stage tricks are added once per continuous hold. Codes 50 and
							// 60 are stored as 5 and 6.
							if (cont.tr.trick == 1)
							{
								if (last != 1)
								{
									sum++;
									trick[sum] = 1;
								}
								last = 1;
							}
							else
							{
								if (cont.tr.trick == 2)
								{
									if (last != 2)
									{
										sum++;
										trick[sum] = 2;
									}
									last = 2;
								}
								else
								{
									if (cont.tr.trick == 3)
									{
										if (last != 3)
										{
											sum++;
											trick[sum] = 3;
										}
										last = 3;
									}
									else
									{
										if (cont.tr.trick == 50)
										{
											if (last != 50)
											{
												sum++;
												trick[sum] = 5;
											}
											last = 50;
										}
										else
										{
											if (cont.tr.trick == 60)
											{
												if (last != 60)
												{
													sum++;
													trick[sum] = 6;
												}
												last = 60;
											}
											else
											{
												if (cont.tr.trick == 7)
												{
													if (last != 7)
													{
														sum++;
														trick[sum] = 7;
													}
													last = 7;
												}
												else
												{
													if (cont.tr.trick == 8)
													{
														if (last != 8)
														{
															sum++;
															trick[sum] = 8;
														}
														last = 8;
													}
													else
													{
														if (cont.tr.trick == 9)
														{
															if (last != 9)
															{
																sum++;
																trick[sum] = 9;
															}
															last = 9;
														}
														else
														{
															if (cont.tr.trick == 10)
															{
																if (last != 10)
																{
																	sum++;
																	trick[sum] = 10;
																}
																last = 10;
															}
															else
															{
																if (cont.tr.trick == 11)
																{
																	if (last != 11)
																	{
																		sum++;
																		trick[sum] = 11;
																	}
																	last = 11;
																}
																else
																{
																	if (cont.tr.trick == 12)
																	{
																		if (last != 12)
																		{
																			sum++;
																			trick[sum] = 12;
																		}
																		last = 12;
																	}
																	else
																	{
																		if (cont.tr.trick == 14)
																		{
																			if (last != 14)
																			{
																				sum++;
																				trick[sum] = 14;
																			}
																			last = 14;
																		}
																		else
																		{
																			if (cont.tr.trick == 15)
																			{
																				if (last != 15)
																				{
																					sum++;
																					trick[sum] = 15;
																				}
																				last = 15;
																			}
																			else
																			{
																				if (cont.tr.trick == 16)
																				{
																					if (last != 16)
																					{
																						sum++;
																						trick[sum] = 16;
																					}
																					last = 16;
																				}
																				else
																				{
																					// Fallback on cont.num_trick. A new non-zero value
																					// starts a timer and is added only if it is still
																					// the same after more than 0.1 s; a value seen for
																					// 0.05 s is never added.
																					if (cont.num_trick != 0 && cont.num_trick != deltaTrick)
																					{
																						deltaTrick = cont.num_trick;
																						deltaTime = Time.time;
																					}
																					else
																					{
																						if (last != cont.num_trick && cont.num_trick != 0 && deltaTrick == cont.num_trick && !(Time.time - deltaTime <= 0.1f))
																						{
																							last = cont.num_trick;
																							sum++;
																							trick[sum] = cont.num_trick;
																						}
																						else
																						{
																							// With both trick sources at zero, all trackers
																							// reset, so the same trick can be recorded again.
																							if (cont.num_trick == 0 && cont.tr.trick == 0)
																							{
																								last = 0;
																								lastBar = 0;
																								lastWhip = 0;
																								deltaTrick = 0;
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
			}
		}
		// Recomputed every airborne frame, so the combo label follows each new trick.
		CheckCombo();
	}

	public virtual void Named()
	{
		// Copies the first ten codes into NameTrick. The label takes NameTrick.namedTricks before
		// NamedTrickOnGame is called in this frame.
		for (int i = 0; i < 10; i++)
		{
			NameTrick.trick[i] = trick[i];
		}
		text.text = NameTrick.namedTricks;
		NameTrick.NamedTrickOnGame();
	}
}
