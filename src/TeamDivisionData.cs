/// <summary>
/// One row of the TeamDivision table.
/// </summary>
public class TeamDivisionData
{
	public int TID;
	public int nameStringID;
	public int teamTID;
}
