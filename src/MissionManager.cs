/// <summary>
/// The account's missions: daily missions and the growth missions of each season. Growth
/// missions are built from the mission tables on the first use after the tables are loaded;
/// their progress comes from the mission replies.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
	private Mission.Growth growth = new Mission.Growth();
	private bool isGrowthLoaded;

	public DailyMission dailyMission { get; private set; }

	public Mission.Growth growthMission
	{
		get
		{
			if (!isGrowthLoaded && AppTables.isValid)
			{
				growth.Load();
				isGrowthLoaded = true;
			}
			return growth;
		}
	}

	public MissionManager()
	{
		dailyMission = new DailyMission();
	}

	/// <summary>
	/// A new login starts from the tables again: growth missions rebuilt on next use, no daily
	/// missions until the daily reply.
	/// </summary>
	public void CleanUp()
	{
		growth = new Mission.Growth();
		isGrowthLoaded = false;
		dailyMission = new DailyMission();
	}

	public void Setting_Growth(int seasonTID, int tID, int count, bool isClear, bool isReceiveReward)
	{
		growthMission.Setting(seasonTID, tID, count, isClear, isReceiveReward);
	}

	public bool IsRewardGrowth(int seasonTID, int tID)
	{
		return growthMission.IsReward(seasonTID, tID);
	}

	public Mission.GrowthBase GetGrowthDoing(int seasonTID)
	{
		return growthMission.GetDoingMission(seasonTID);
	}
}
