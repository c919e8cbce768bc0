using System.Collections.Generic;

/// <summary>
/// One row of the ChallengeAchievementReward table with its three rewards.
/// </summary>
public class ChallengeAchievementRewardData
{
	public int tID;
	public int achievementKind;
	public int groupType;
	public int achievementCount;
	public List<ChallengeAchievementReward> rewardList = new List<ChallengeAchievementReward>();
}
