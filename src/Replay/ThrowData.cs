namespace Replay
{
	public class ThrowData
	{
	}
}
