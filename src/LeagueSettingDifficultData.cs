/// <summary>
/// One row of the LeagueSettingDifficult table.
/// </summary>
public class LeagueSettingDifficultData
{
	public int difficult;
	public int nameStringID;
}
