namespace Today
{
	public class TodayLiveMatchSimulationResult
	{
	}
}
