namespace Challenge
{
	public class WeeklyAchievementReward
	{
	}
}
