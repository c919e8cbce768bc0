using System.Collections.Generic;

/// <summary>
/// The reward a cleared daily mission slot gave, as the reward reply lists it.
/// </summary>
public class DailyMissionRewardTBLData
{
	public class RewardItem
	{
		public int itemTID;
		public long itemCount;
	}

	public List<RewardItem> rewardItemList = new List<RewardItem>();
}
