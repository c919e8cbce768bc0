/// <summary>
/// Declares MissionGamePlayTBL on UnreadTable and adds no members of its own.
/// </summary>
public class MissionGamePlayTBL : UnreadTable<MissionGamePlayTBL>
{
}
