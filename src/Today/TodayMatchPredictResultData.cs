namespace Today
{
	public class TodayMatchPredictResultData
	{
	}
}
