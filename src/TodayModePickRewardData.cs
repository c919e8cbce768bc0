// 本日ライブPick報酬データ
public class TodayModePickRewardData
{
    public int                          TID = 0;
    /// <summary>
    /// Inclusive lower and upper rank bounds of this reward tier, as tested by GetDataSection.
    /// </summary>
    public int                          sectionMin = 0;
    public int                          sectionMax = 0;
    public int                          rewardItemTID = 0;
    public int                          rewardItemCount = 0;

    public TodayModePickRewardData() {}
}
