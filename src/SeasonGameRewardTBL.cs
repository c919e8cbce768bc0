/// <summary>
/// Declares the table as an UnreadTable of itself with no own members.
/// </summary>
public class SeasonGameRewardTBL : UnreadTable<SeasonGameRewardTBL>
{
}
