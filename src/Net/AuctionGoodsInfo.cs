namespace Net
{
    /// <summary>
    /// A_AUCTION_GOODS_INFO: one listed card, its price range and sale type (0 bid, 1 buy-out).
    /// </summary>
    public class AuctionGoodsInfo
    {
        public long minPrice;
        public long maxPrice;
        public long avgPrice;
        public long tradeNo;
        public byte sellType;
        public long startPrice;
        public PlayerBase playerBase;
    }
}
