namespace Achievement
{
    /// <summary>
    /// One achievement group's progress from A_MISSION_ACHIEVEMENT_INFO.
    /// </summary>
    public class ItemPacket
    {
        public int achievementGroup;
        public byte rewardStep;
        public int clearCount;
    }
}
