public class MissionDailyRewardTBL : UnreadTable<MissionDailyRewardTBL>
{
}
