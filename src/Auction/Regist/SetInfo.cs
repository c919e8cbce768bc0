using System;
using MyClub;

namespace Auction.Regist
{
    /// <summary>
    /// What the auction regist (sell) box shows and sends: the card, the server's price range and
    /// the price, listing time and sell type the user picks.
    /// </summary>
    public class SetInfo
    {
        public PlayerBase playerBase;

        public long minPrice;
        public long maxPrice;
        public long avgPrice;
        /// <summary>
        /// The server's base price; the box starts the input here.
        /// </summary>
        public long defaultPrice;
        /// <summary>
        /// The bid (starting) price the user entered.
        /// </summary>
        public long inputPrice;
        /// <summary>
        /// The buy-out price the user entered.
        /// </summary>
        public long currentInstant;

        /// <summary>
        /// MyClubAuctionRegisterCommission TID of the chosen listing time.
        /// </summary>
        public int timeTID;
        public SellType sellType;

        /// <summary>
        /// (cardUID, price, timeTID, sellType).
        /// </summary>
        public Action<int, long, int, int> onRegist;
        public Action onClose;

        /// <summary>
        /// A card without a regist callback (cardUID 0 reply) is shown for information only.
        /// </summary>
        public bool isAbleRegist
        {
            get { return null != playerBase && null != onRegist; }
        }

        /// <summary>
        /// onClose survives Reset; everything else goes back to empty.
        /// </summary>
        public void Reset()
        {
            playerBase = null;
            minPrice = 0;
            maxPrice = 0;
            avgPrice = 0;
            defaultPrice = 0;
            inputPrice = 0;
            currentInstant = 0;
            timeTID = 1;
            sellType = SellType.Bid;
            onRegist = null;
        }
    }
}
