namespace Today
{
	/// <summary>
	/// The user's picks for the day's matches.
	/// </summary>
	public class TodayLiveMatchPredictManager : LiveDataManager<LiveMatchPredictData>
	{
		/// <summary>
		/// Matches the user picked a team for.
		/// </summary>
		public int predictCount
		{
			get
			{
				int count = 0;
				foreach (LiveMatchPredictData data in dic.Values)
				{
					if (0 != data.predictTeamID)
						++count;
				}
				return count;
			}
		}
	}
}
