/// <summary>
/// One row of the ChampionshipIntervalOption table.
/// </summary>
public class ChampionshipIntervalOptionData
{
	public int TID;
	public int minute;
	public int singlePlayTime;
	public int shutdownTime;
	public int align;
}
