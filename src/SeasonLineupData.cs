/// <summary>
/// The skills a season AI team's card carries at a level.
/// </summary>
public class SeasonLineupData
{
	public int level;
	public int teamTID;
	public int cardTID;
	public int[] attributeTIDs;
}
