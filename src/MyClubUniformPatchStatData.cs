/// <summary>
/// The stats a uniform or patch effect adds.
/// </summary>
public class MyClubUniformPatchStatData
{
	public int TID;
	public int stringID;
	public StatUnit addStat;
}
