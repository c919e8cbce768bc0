/// <summary>
/// Adds nothing of its own and gets all its behaviour from UnreadTable, which receives this class
/// as its type argument.
/// </summary>
public class SeasonPostSeasonRewardTBL : UnreadTable<SeasonPostSeasonRewardTBL>
{
}
