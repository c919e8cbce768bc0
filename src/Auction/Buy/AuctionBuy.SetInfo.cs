/*
 * Holds the state of one auction purchase: the chosen player and its base data, price statistics,
 * the bid and buy prices, the current bids value, and callbacks for bidding, buying and closing.
 */
using System;

namespace Auction.Buy
{
    public class SetInfo
    {
        public MyClub.AuctionPlayer player;
        public PlayerBase playerBase;
        public long maxPrice;
        public long minPrice;
        public long avgPrice;

        public long bidPrice;
        public long buyPrice;
        public long currentBids;

        public Action<long, long> onBid;
        public Action<long> onBuy;
        public Action onClose;

        /// <summary>
        /// True when bidPrice is no greater than currentBids; for example, bidPrice 500 with
        /// currentBids 800 gives true, and 900 with 800 gives false.
        /// </summary>
        public bool isAbleBid
        {
            get { return bidPrice <= currentBids; }
        }

        /// <summary>
        /// Clears the player, the prices and the bid and buy callbacks so the instance can be
        /// filled again.
        /// </summary>
        public void Reset()
        {
            player = null;
            playerBase = null;
            maxPrice = 0;
            minPrice = 0;
            avgPrice = 0;

            bidPrice = 0;
            buyPrice = 0;
            currentBids = 0;

            onBid = null;
            onBuy = null;
        }
    }
}
