namespace Today
{
	public class TodayLiveMatchDetailInfoManager
	{
	}
}
