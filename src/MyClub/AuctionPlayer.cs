namespace MyClub
{
    /// <summary>
    /// One auction listing as the recruit auction screens show it.
    /// </summary>
    public class AuctionPlayer
    {
        public AuctionPlayer(AuctionGoods goods)
        {
            this.goods = goods;
        }

        public AuctionGoods goods { get; private set; }

        public long tradeNo { get { return goods.tradeNo; } }
        public PlayerBase pBase { get { return goods.pBase; } }
        public int cardTID { get { return (null == pBase) ? 0 : pBase.cardTID; } }
        public int cardKindTID { get { return (null == pBase) ? 0 : pBase.cardKindTID; } }
        public ExpireTimer expireTimer { get { return goods.remainTimer; } }

        /// <summary>
        /// The highest bid so far, or the starting price before any bid.
        /// </summary>
        public long bidPrice { get { return (0 < goods.highPrice) ? goods.highPrice : goods.startPrice; } }
        /// <summary>
        /// Only buy-out listings have a buying price.
        /// </summary>
        public long buyPrice { get { return (SellType.BuyOut == goods.sellType) ? goods.startPrice : 0; } }

        public bool isMine { get { return goods.userKey_Regist == Singleton<UserInfo>.Inst.accountID; } }
        public bool isFavorite { get { return Singleton<MyClubManager>.Inst.auction.IsFavorite(cardTID); } }

        public AuctionType type
        {
            get
            {
                switch (goods.sellState)
                {
                    case SellState.Ing: return AuctionType.Ing;
                    case SellState.Fail: return AuctionType.Fail;
                    case SellState.Success: return AuctionType.Success;
                }
                return AuctionType.None;
            }
        }
    }
}
