namespace Net
{
    /// <summary>
    /// A_AUCTION_REGIST_INFO: the card to be put up and its price range.
    /// </summary>
    public class AuctionRegistInfo
    {
        public int cardTID;
        public int cardUID;
        public long basePrice;
        public long minPrice;
        public long maxPrice;
        public long avgPrice;
    }
}
