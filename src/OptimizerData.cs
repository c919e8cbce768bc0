/// <summary>
/// One card of an automatic lineup: where it plays.
/// </summary>
public class OptimizerData
{
	public int cardUID;
	public int lineupIndex;
	public PlayerPosition position;
}
