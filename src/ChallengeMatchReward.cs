/// <summary>
/// The reward of a challenge match.
/// </summary>
public class ChallengeMatchReward
{
	/// <summary>
	/// Sets all four values once; the setters are private, so a reward never changes after it is
	/// made.
	/// </summary>
	public ChallengeMatchReward(int rewardType, int itemTID, int count, int value)
	{
		this.rewardType = rewardType;
		this.itemTID = itemTID;
		this.count = count;
		this.value = value;
	}

	public int rewardType { get; private set; }
	public int itemTID { get; private set; }
	public int count { get; private set; }
	public int value { get; private set; }
}
