namespace Today
{
	public class TodayLiveMatchManager
	{
	}
}
