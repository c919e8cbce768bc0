using System.Collections.Generic;

namespace Achievement
{
    /// <summary>
    /// R_MISSION_ACHIEVEMENT_REWARD: the group and step of each achievement to be rewarded.
    /// </summary>
    public class RewardSerialize
    {
        public List<RewardPacket.AchievementInfo> lstAchievementInfo = new List<RewardPacket.AchievementInfo>();
    }
}
