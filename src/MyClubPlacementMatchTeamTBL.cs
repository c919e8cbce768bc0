/// <summary>
/// Adds no members of its own; all behaviour comes from UnreadTable, given this type itself.
/// </summary>
public class MyClubPlacementMatchTeamTBL : UnreadTable<MyClubPlacementMatchTeamTBL>
{
}
