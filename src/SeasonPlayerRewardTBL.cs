/// <summary>
/// Has an empty body, so everything it does comes from UnreadTable, which receives this class as
/// its type argument.
/// </summary>
public class SeasonPlayerRewardTBL : UnreadTable<SeasonPlayerRewardTBL>
{
}
