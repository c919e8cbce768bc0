/// <summary>
/// Declares no members; all it does comes from UnreadTable, typed with itself.
/// </summary>
public class LeagueLineupTBL : UnreadTable<LeagueLineupTBL>
{
}
