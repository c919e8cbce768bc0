using System.Collections.Generic;

/// <summary>
/// The items a daily mission gives, one row an item, read from the "MissionDailyReward" table
/// file. Columns: TID (mission), itemTID, itemCount.
/// </summary>
public class MissionDailyRewardTBL : Singleton<MissionDailyRewardTBL>, ITable
{
	private Dictionary<int, Mission.RewardData> dicData = new Dictionary<int, Mission.RewardData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "MissionDailyReward", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			int i = 0;
			int TID = int.Parse(elements[i++]);
			Mission.RewardData data;
			if (!dicData.TryGetValue(TID, out data))
			{
				data = new Mission.RewardData();
				data.TID = TID;
				dicData.Add(TID, data);
			}

			Mission.RewardData.RewardItem item = new Mission.RewardData.RewardItem();
			item.itemTID = int.Parse(elements[i++]);
			item.itemCount = long.Parse(elements[i++]);
			data.rewardItemList.Add(item);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	/// <summary>
	/// Null when the mission gives no items.
	/// </summary>
	public static Mission.RewardData GetData(int TID)
	{
		Mission.RewardData data;
		Inst.dicData.TryGetValue(TID, out data);
		return data;
	}
}
