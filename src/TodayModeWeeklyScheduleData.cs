// 今週スケジュールデータ
public class TodayModeWeeklyScheduleData
{
    public int                          TID = 0;
    /// <summary>
    /// Both are read from the table as integers; no range is checked on load.
    /// </summary>
    public int                          month = 0;
    public int                          week = 0;

    public TodayModeWeeklyScheduleData() {}
}
