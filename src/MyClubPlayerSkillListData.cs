/// <summary>
/// A card skill (attribute): its level, the next level's skill and the stats it adds.
/// </summary>
public class MyClubPlayerSkillListData
{
	public enum PosType
	{
		Both = 0,
		Pitcher,
		Batter,
	}

	public class StatData
	{
		public PlayerDetailStat statType;
		public int statValue;
	}

	public class AddStat
	{
		public int nameTID;
		public StatData addStatData;

		public bool isVaild { get { return null != addStatData && 0 <= (int)addStatData.statType && 0 < addStatData.statValue; } }
	}

	public int TID;
	public int nameTID;
	public int descTID;
	public string icon;
	public int level;
	public int grade;
	public int nextLevelTID;
	public PosType posType;
	public int condition;
	public int conditionValue;
	public AddStat[] addStat;
}
