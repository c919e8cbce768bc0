namespace Today
{
	/// <summary>
	/// The details of the matches the user opened.
	/// </summary>
	public class TodayLiveMatchDetailInfoManager : LiveDataManager<MatchDetailInfo>
	{
	}
}
