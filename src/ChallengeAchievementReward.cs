/// <summary>
/// One reward of a challenge achievement: an item and its count.
/// </summary>
public class ChallengeAchievementReward
{
	public ChallengeAchievementReward(int itemTID, int count)
	{
		this.itemTID = itemTID;
		this.count = count;
	}

	public int itemTID { get; private set; }
	public int count { get; private set; }
}
