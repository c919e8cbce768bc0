/// <summary>
/// Declares no members; all it does comes from UnreadTable, typed with itself.
/// </summary>
public class LeagueGameMvpPointTBL : UnreadTable<LeagueGameMvpPointTBL>
{
}
