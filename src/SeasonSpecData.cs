/// <summary>
/// A season level's make-up: how many teams and games it has.
/// </summary>
public class SeasonSpecData
{
	public int level;
	public int teamCount;
	public int gameCount;
}
