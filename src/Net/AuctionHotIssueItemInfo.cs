namespace Net
{
    /// <summary>
    /// One hot-issue entry: ranking type, card, value.
    /// </summary>
    public class AuctionHotIssueItemInfo
    {
        public byte type;
        public int cardTID;
        public long value;
    }
}
