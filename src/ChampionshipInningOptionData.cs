/// <summary>
/// One row of the ChampionshipInningOption table.
/// </summary>
public class ChampionshipInningOptionData
{
	public int TID;
	public int versusKind;
	public int inning;
	public int intervalTime;
	public int singlePlayTime;
	public int shutdownTime;
	public int inningStringID;
	public int align;
}
