/// <summary>
/// The level scenes with their locations' names and leaderboards, Level_01 to Level_11.
/// </summary>
public class Locations
{
	/// <summary>
	/// Each row holds the scene name, the location name and the leaderboard ID. find matches on
	/// column 0 and returns column 1 or 2.
	/// </summary>
	private static readonly string[,] table = new string[,]
	{
		{ "Level_01", "Knutendorf", "LEADERBOARD_KNUTENDORF" },
		{ "Level_02", "Kreschatik", "LEADERBOARD_KRESCHATIK" },
		{ "Level_03", "Londshaft", "LEADERBOARD_LONDSHAFT" },
		{ "Level_04", "Danang", "LEADERBOARD_DANANG" },
		{ "Level_05", "Londonay", "LEADERBOARD_LONDONAY" },
		{ "Level_06", "Racetrack", "LEADERBOARD_RACETRACK" },
		{ "Level_07", "powerline", "LEADERBOARD_POWERLINE" },
		{ "Level_08", "powerlineWinter", "LEADERBOARD_POWERLINEWINTER" },
		{ "Level_09", "nightCity", "LEADERBOARD_NIGHTCITY" },
		{ "Level_10", "cityscape", "LEADERBOARD_CITYSCAPE" },
		{ "Level_11", "mining", "LEADERBOARD_MINING" }
	};

	/// <summary>
	/// A linear scan for an exact, case-sensitive scene name in which the first matching row wins.
	/// An unknown scene, such as "Level_12", gives an empty string rather than null.
	/// </summary>
	private static string find(string nameScene, int column)
	{
		for (int i = 0; i < table.GetLength(0); i++)
			if (table[i, 0] == nameScene)
				return table[i, column];
		return string.Empty;
	}

	public static string getNameByNameScene(string nameScene)
	{
		return find(nameScene, 1);
	}

	public static string getLeaderboardIDByNameScene(string nameScene)
	{
		return find(nameScene, 2);
	}
}
