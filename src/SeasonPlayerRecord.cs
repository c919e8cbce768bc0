/// <summary>
/// One player's season line with the card and team it belongs to.
/// </summary>
public class SeasonPlayerRecord
{
	public int teamTID;
	public PlayerBase pBase;
	public IRecord record;
}
