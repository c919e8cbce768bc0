/// <summary>
/// One row of the ChampionshipPlayTypeOption table.
/// </summary>
public class ChampionshipPlayTypeOptionData
{
	public int TID;
	public int playType;
	public int playTypeStringID;
	public int align;
}
