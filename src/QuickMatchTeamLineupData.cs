/// <summary>
/// One row of the QuickMatchTeamLineup table.
/// </summary>
public class QuickMatchTeamLineupData
{
	public int teamTID;
	public int cardTID;
	public int slotIndex;
	public PlayerPosition position;
	public int batterIndex;
	public int pitcherIndex;
}
