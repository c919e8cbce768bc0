namespace Net
{
    /// <summary>
    /// A_MYCLUB_CARD_TRAINING: which stat of which card was trained, before and after.
    /// </summary>
    public class CardTrainingResult
    {
        public int trainingType;
        public int cardUID;
        public PlayerDetailStat detailStat;
        public int prevStat;
        public int currStat;
    }
}
