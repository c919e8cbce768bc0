namespace Today
{
	public class LiveMatchPredictData
	{
	}
}
