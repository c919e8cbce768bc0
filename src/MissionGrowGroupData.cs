/// <summary>
/// One row of the MissionGrowGroup table.
/// </summary>
public class MissionGrowGroupData
{
	public int tID;
	public int titleID;
	public int descID;
}
