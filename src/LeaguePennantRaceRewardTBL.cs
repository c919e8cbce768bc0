/// <summary>
/// Adds nothing of its own; UnreadTable, given this class as its argument, supplies everything.
/// </summary>
public class LeaguePennantRaceRewardTBL : UnreadTable<LeaguePennantRaceRewardTBL>
{
}
