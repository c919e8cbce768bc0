// 本日ライブPickポイントデータ
public class TodayModePickPointData
{
    public int                          TID         = 0;
    /// <summary>
    /// Parsed from an integer column; Common rows are listed under both batters and pitchers.
    /// </summary>
    public TodayModePickPointTBL.PointType type     = 0;
    /// <summary>
    /// Kept as the raw column text, not parsed.
    /// </summary>
    public string                       record;
    public int                          point       = 0;

    public TodayModePickPointData() {}
}
