/// <summary>
/// Declares the table as an UnreadTable of itself, with no members.
/// </summary>
public class SeasonAwardPointRelieferTBL : UnreadTable<SeasonAwardPointRelieferTBL>
{
}
