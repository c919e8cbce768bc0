namespace Today
{
	public class TodayMatchPredictResult
	{
	}
}
