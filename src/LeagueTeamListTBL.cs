/// <summary>
/// Empty table class over UnreadTable, keyed by itself, with no members of its own.
/// </summary>
public class LeagueTeamListTBL : UnreadTable<LeagueTeamListTBL>
{
}
