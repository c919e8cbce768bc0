/// <summary>
/// The replay to play: the record of a match, set before the match is replayed.
/// </summary>
public class ReplayManager
{
	public DataCenter.ReplayData current { get; private set; }

	public void SetCurrentReplay(DataCenter.ReplayData data)
	{
		if (null == current)
			current = new DataCenter.ReplayData();
		current.Set(data);
	}
}
