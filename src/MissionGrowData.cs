/// <summary>
/// One row of the MissionGrow table.
/// </summary>
public class MissionGrowData
{
	public int tID;
	public int seasonTID;
	public int orderBy;
	public int count;
	public int titleID;
	public int descID;
	public int rewardTID;
	public int sceneType;
}
