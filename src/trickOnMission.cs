/// <summary>
/// One mission of a level: typeMission 0 is a named trick line, 1 a best line, 2 a level total.
/// </summary>
[System.Serializable]
public class trickOnMission
{
	public int typeMission;
	public string nameTrick;
	public string originalNameTrick;
	public int bestScore;
	public int scoreOnLevel;
	public int[] trick = new int[10];
}
