namespace Net
{
    /// <summary>
    /// A_AUCTION_RECV_SELLER / A_AUCTION_RECV_BIDDER: what a finished trade paid or gave.
    /// </summary>
    public class AuctionGoodsRecv
    {
        public long tradeNo;
        public bool isBuy;
        public long bidPrice;
        public long commissionPrice;
        public long rewardPrice;
        public int cardTID;
    }
}
