using System;
using MyClub;

namespace Auction.Bid
{
    /// <summary>
    /// What the auction bid box shows and sends for one listing.
    /// </summary>
    public class SetInfo
    {
        public PlayerBase playerBase;
        public long tradeNum;
        public SellType sellType;

        public long minPrice;
        public long maxPrice;
        public long avgPrice;
        /// <summary>
        /// The listing's start price (the buy-out price of a BuyOut listing).
        /// </summary>
        public long defaultPrice;
        public long inputPrice;

        /// <summary>
        /// (tradeNo, bidPrice).
        /// </summary>
        public Action<long, long> onBid;
        /// <summary>
        /// (tradeNo, price).
        /// </summary>
        public Action<long, long> onBuyout;
        public Action onClose;

        public SaleType saleType
        {
            get
            {
                switch (sellType)
                {
                    case SellType.Bid: return SaleType.Auction;
                    case SellType.BuyOut: return SaleType.Instant;
                }
                return SaleType.None;
            }
        }

        /// <summary>
        /// A bid must be at least the start price.
        /// </summary>
        public bool isAbleBid
        {
            get { return SellType.Bid == sellType && 0 < inputPrice && defaultPrice <= inputPrice; }
        }

        /// <summary>
        /// onClose survives Reset; everything else goes back to empty.
        /// </summary>
        public void Reset()
        {
            playerBase = null;
            tradeNum = 0;
            sellType = SellType.None;
            minPrice = 0;
            maxPrice = 0;
            avgPrice = 0;
            defaultPrice = 0;
            inputPrice = 0;
            onBid = null;
            onBuyout = null;
        }
    }
}
