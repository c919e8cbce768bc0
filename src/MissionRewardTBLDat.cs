/*
 * Holds one mission's reward list: item TIDs with long counts.
 */
using System.Collections.Generic;

public class MissionRewardTBLData
{
public int TID;
public List<RewardItem> rewardItemList = new List<RewardItem>();
public class RewardItem
{
public int itemTID;
public long itemCount;
}
}
