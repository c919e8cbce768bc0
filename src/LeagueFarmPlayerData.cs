/// <summary>
/// Plain data that pairs a teamTID with a cardTID, with no behavior.
/// </summary>
public class LeagueFarmPlayerData
{
	public int teamTID;

	public int cardTID;
}
