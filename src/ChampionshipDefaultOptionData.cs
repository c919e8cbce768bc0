/// <summary>
/// The options a new room of a championship type starts with.
/// </summary>
public class ChampionshipDefaultOptionData
{
	public int championshipType;
	public int playerOptionTID;
	public int inningOptionTID;
	public int entryOptionTID;
	public int costOptionTID;
}
