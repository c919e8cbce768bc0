public class MissionDailyTBL : UnreadTable<MissionDailyTBL>
{
}
