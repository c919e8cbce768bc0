namespace Today
{
	public class TodayLiveMatchSimulationManager
	{
	}
}
