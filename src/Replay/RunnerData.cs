namespace Replay
{
	public class RunnerData
	{
	}
}
