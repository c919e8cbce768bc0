namespace Today
{
	/// <summary>
	/// The real matches of the day.
	/// </summary>
	public class TodayLiveMatchManager : LiveDataManager<MatchInfo>
	{
	}
}
