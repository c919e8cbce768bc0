/// <summary>
/// One row of the LeaguePlayerinfo table.
/// </summary>
public class LeaguePlayerinfoData
{
	public int cardTID;
	public int conditionTID;
}
