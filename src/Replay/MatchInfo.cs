namespace Replay
{
	public class MatchInfo
	{
	}
}
