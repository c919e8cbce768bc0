/// <summary>
/// One row of the ChampionshipEntryOption table: how many may enter a room and over how many rounds.
/// </summary>
public class ChampionshipEntryOptionData
{
	public int TID;
	public int entryMin;
	public int entryMax;
	public int maxRound;
	public int align;
	public bool isOnlyOfficial;
}
