/// <summary>
/// A table class on the UnreadTable base, adding no members.
/// </summary>
public class QuickMatchEventTeamLineupTBL : UnreadTable<QuickMatchEventTeamLineupTBL>
{
}
