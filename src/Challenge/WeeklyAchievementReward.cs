namespace Challenge
{
	/// <summary>
	/// The achievement rewards already received from a weekly content: one bit a reward.
	/// </summary>
	public class WeeklyAchievementReward
	{
		public WeeklyAchievementReward(int contentTID, int rewardMask)
		{
			this.contentTID = contentTID;
			this.rewardMask = rewardMask;
		}

		public int contentTID { get; private set; }
		public int rewardMask { get; private set; }
	}
}
