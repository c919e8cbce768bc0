using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// A_MISSION_GROW_REWARD: the growth mission rewarded, the experience and level it moved, and
    /// what it gave.
    /// </summary>
    public class MissionGrowReward
    {
        public int seasonTID;
        public int tID;
        public long startExp;
        public long endExp;
        public long prevExp;
        public int startLevel;
        public int endLevel;
        public List<ItemUnitEx> reward;
    }
}
