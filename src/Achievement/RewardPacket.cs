/*
 * Holds a reward reply as two parallel-free lists: each achievement group with the step it
 * reached, and each reward item's TID with its count.
 */
using System.Collections.Generic;

namespace Achievement
{
    /// <summary>
    /// A_MISSION_ACHIEVEMENT_REWARD: the steps rewarded and the items given.
    /// </summary>
    public class RewardPacket
    {
        public class AchievementInfo
        {
            public int group;
            public byte step;
        }

        public class RewardInfo
        {
            public int rewardItemTID;
            public int rewardItemCount;
        }

        public List<AchievementInfo> lstAchievementInfo;
        public List<RewardInfo> lstRewardInfo;
    }
}
