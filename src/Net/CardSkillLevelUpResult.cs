namespace Net
{
    /// <summary>
    /// A_MYCLUB_CARD_SKILL_LEVELUP: the slot's skill after the try and the points it used.
    /// </summary>
    public class CardSkillLevelUpResult
    {
        public int cardUID;
        public byte slotIdx;
        public int nextSkillTID;
        public int useSkillPoint;
        public bool isSuccess;
    }
}
