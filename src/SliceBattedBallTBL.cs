/// <summary>
/// Declares the table as an UnreadTable of itself, with no members.
/// </summary>
public class SliceBattedBallTBL : UnreadTable<SliceBattedBallTBL>
{
}
