namespace Challenge
{
	/// <summary>
	/// The account's place in this week's challenge ranking.
	/// </summary>
	public class UserRankInfo
	{
		public int weeklyRank;
		public int weeklyRankPoint { get; private set; }

		public void SetWeeklyRankPoint(int point)
		{
			weeklyRankPoint = point;
		}
	}
}
