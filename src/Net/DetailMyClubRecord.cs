namespace Net
{
    /// <summary>
    /// A_MYCLUB_CARD_RECORD_VERSUS: one card's record in one versus mode; isVaild stays false
    /// when the mode had no record.
    /// </summary>
    public class DetailMyClubRecord
    {
        public bool isVaild;
        public bool isPitcher;
        public MyClub.VersusType gameType;
        public PitcherRecord pitRec = new PitcherRecord(0, 0, 0);
        public BatterRecord batRec = new BatterRecord();
    }
}
