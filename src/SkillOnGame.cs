/// <summary>
/// The rider's skill levels; a move is allowed only above its threshold, e.g. flip above 0 for a
/// backflip.
/// </summary>
[System.Serializable]
public class SkillOnGame
{
	public int flip;
	public int flatspin;
	public int threesixty;
	public int superman;
}
