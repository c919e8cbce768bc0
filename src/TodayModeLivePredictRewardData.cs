/// <summary>
/// Plain record for one row of the live-prediction reward table, filled field by field on load.
/// </summary>
public class TodayModeLivePredictRewardData
{
    public int tID;
    public int predictHit_Result;
    public float resultRate;
    public int rewardItemTID;
    public int rewardCount;
    public TodayModeLivePredictRewardData() { }
}
