/// <summary>
/// One row of the QuickMatchTeam table.
/// </summary>
public class QuickMatchTeamData
{
	public int tID;
	public int teamTID;
	public int teamGroupTID;
	public bool isUse;
	public bool isStart;
}
