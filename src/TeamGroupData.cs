/// <summary>
/// One row of the TeamGroup table.
/// </summary>
public class TeamGroupData
{
	public int TID;
	public int teamDivision;
}
