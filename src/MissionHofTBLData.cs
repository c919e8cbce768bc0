/// <summary>
/// One hall of fame achievement row of the MissionHof table.
/// </summary>
public class MissionHofTBLData
{
	public int TID;
	public int subCategory;
	public int achievementType;
	public int subType;
	public int descStringID;
	public int positionUiType;
}
