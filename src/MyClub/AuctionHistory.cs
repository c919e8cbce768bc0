namespace MyClub
{
    /// <summary>
    /// One past auction trade from A_AUCTION_HISTORY_BUY / A_AUCTION_HISTORY_REGIST.
    /// </summary>
    public class AuctionHistory
    {
        public enum State
        {
            None = 0,
            Success,
            Fail,
            Cancel,
        }

        public SellType sellType;
        public int cardTID;
        public long price;
        public State state;
        public double date;
    }
}
