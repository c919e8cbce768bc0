/// <summary>
/// The two teams of the league all-star game, read by LeagueAllStarDefineTBL.
/// </summary>
public static class LeagueAllStarDefine
{
	public static int aTeamTID;
	public static int bTeamTID;
}
