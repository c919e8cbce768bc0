namespace Today
{
	public class TodayLiveMatchPredictManager
	{
	}
}
