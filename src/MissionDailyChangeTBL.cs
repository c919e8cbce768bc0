public class MissionDailyChangeTBL : UnreadTable<MissionDailyChangeTBL>
{
}
