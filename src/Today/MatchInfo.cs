namespace Today
{
	public class MatchInfo
	{
	}
}
