/// <summary>
/// One row of the TeamColor table.
/// </summary>
public class TeamColorData
{
	public int teamGroupTID;
	public int mainColorTID;
	public int subColorTID;
	public int symbolColorTID;
}
