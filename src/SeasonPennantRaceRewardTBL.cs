/// <summary>
/// Declares no members, so everything it does comes from UnreadTable, which receives this class as
/// its type argument.
/// </summary>
public class SeasonPennantRaceRewardTBL : UnreadTable<SeasonPennantRaceRewardTBL>
{
}
