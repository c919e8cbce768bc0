using System.Collections.Generic;

/// <summary>
/// One row of the ChallengeMatchReward table.
/// </summary>
public class ChallengeMatchRewardData
{
	public int tID;
	public int ChallegeContentsListTID;
	public List<ChallengeMatchReward> rewardList = new List<ChallengeMatchReward>();
}
