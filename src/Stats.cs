using UnityEngine;

/// <summary>
/// The player's results over all levels, kept in PlayerPrefs: games played, the total of the
/// level scores and the best line.
/// </summary>
public class Stats
{
	public static int gamePlayed
	{
		get { return PlayerPrefs.GetInt("Stats_GamePlayed"); }
		set { PlayerPrefs.SetInt("Stats_GamePlayed", value); }
	}

	public static int totalScore
	{
		get { return PlayerPrefs.GetInt("Stats_TotalScore"); }
	}

	public static int bestScore
	{
		get { return PlayerPrefs.GetInt("Stats_BestScore"); }
	}

	public static void updateConfig()
	{
		PlayerPrefs.Save();
	}

	public static void AddLevelScore(int score)
	{
		PlayerPrefs.SetInt("Stats_TotalScore", totalScore + score);
		updateConfig();
	}

	public static void AddBestScore(int score)
	{
		if (score > bestScore)
			PlayerPrefs.SetInt("Stats_BestScore", score);
		updateConfig();
	}
}
