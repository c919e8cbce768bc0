namespace Replay
{
	public class Team
	{
	}
}
