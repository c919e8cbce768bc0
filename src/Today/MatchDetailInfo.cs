namespace Today
{
	public class MatchDetailInfo
	{
	}
}
