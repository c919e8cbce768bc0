/*
 * Holds the one WeeklyContent of this week, filled piece by piece by the Set overloads and
 * SetWeeklyContent; Clear swaps in a fresh object rather than resetting fields, so earlier
 * references keep the old data.
 */
namespace Challenge
{
	/// <summary>
	/// The weekly side of the challenge: the content running this week.
	/// </summary>
	public class WeeklyContentList
	{
		public WeeklyContentList()
		{
			activeContent = new WeeklyContent();
		}

		public WeeklyContent activeContent { get; private set; }

		public int achievementKind { get { return activeContent.schedule.achievementKind; } }

		public void SetWeeklyContent(int rewardMask)
		{
			activeContent.rewardMask = rewardMask;
		}

		public void Set(WeeklyScheduleState schedule)
		{
			activeContent.schedule = schedule;
		}

		public void Set(AchievementState achievement)
		{
			// Achievements of any other type are ignored.
			if (Achievement.AllUser == achievement.type)
				activeContent.allUserAchievement = achievement;
			else if (Achievement.My == achievement.type)
				activeContent.myAchievement = achievement;
		}

		public void Set(PlayCountState playCount)
		{
			activeContent.playCount = playCount;
		}

		public void Clear()
		{
			activeContent = new WeeklyContent();
		}
	}
}
