namespace Replay
{
	public class Player
	{
	}
}
