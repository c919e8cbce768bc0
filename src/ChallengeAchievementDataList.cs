using System.Collections.Generic;

/// <summary>
/// The rows of the ChallengeAchievementReward table in file order.
/// </summary>
public class ChallengeAchievementDataList
{
	private List<ChallengeAchievementRewardData> lst = new List<ChallengeAchievementRewardData>();

	public void Add(ChallengeAchievementRewardData data)
	{
		lst.Add(data);
	}

	public void Destroy()
	{
		lst.Clear();
	}

	/// <summary>
	/// A new list of the rows with this tID and group.
	/// </summary>
	public List<ChallengeAchievementRewardData> Get(int tID, int groupType)
	{
		return lst.FindAll(a => a.tID == tID && a.groupType == groupType);
	}
}
