namespace Challenge
{
	/// <summary>
	/// The weekly content running and where the account stands in it.
	/// </summary>
	public class WeeklyContent
	{
		public WeeklyContent()
		{
			schedule = new WeeklyScheduleState(0, 0, null);
			allUserAchievement = new AchievementState();
			myAchievement = new AchievementState();
			playCount = new PlayCountState();
		}

		public WeeklyScheduleState schedule;
		public AchievementState allUserAchievement;
		public AchievementState myAchievement;
		public PlayCountState playCount;

		/// <summary>
		/// The achievement rewards received, one bit a reward.
		/// </summary>
		public int rewardMask;

		public int tID { get { return schedule.tID; } }
		public bool isValid { get { return 0 < tID; } }
	}
}
