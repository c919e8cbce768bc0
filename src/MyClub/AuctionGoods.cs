using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// A card put up at the auction: the listing, its prices and bids, and the card itself.
    /// </summary>
    public class AuctionGoods
    {
        public AuctionGoods()
        {
            waitingTimer = new ExpireTimer();
            remainTimer = new ExpireTimer();
        }

        public long tradeNo;
        public SellType sellType;
        public int userKey_Regist;
        public int userKey_Buy;
        public long startPrice;
        public long highPrice;
        public int bidCount;
        /// <summary>
        /// The player has a bid on these goods.
        /// </summary>
        public bool isRegistBid;

        public int cardUID { get; private set; }
        public int specialTypeTID { get; private set; }
        public PlayerBase pBase { get; private set; }

        /// <summary>
        /// Seconds the listing waits before it opens, and the bidding time left.
        /// </summary>
        public int waitingTime { get; private set; }
        public ExpireTimer waitingTimer { get; private set; }
        public ExpireTimer remainTimer { get; private set; }

        public SellState sellState
        {
            get
            {
                if (false == remainTimer.isExpire)
                    return SellState.Ing;
                if (0 >= userKey_Buy)
                    return SellState.Fail;

                int accountID = Singleton<UserInfo>.Inst.accountID;
                // Finished goods succeed for the one who bought them and for their seller.
                return (userKey_Buy == accountID || userKey_Regist == accountID) ? SellState.Success : SellState.Fail;
            }
        }

        public void Build(int cardTID, int cardUID, int specialTypeTID, int playerNameTID, int[] arrTraining, int[] arrAttribute)
        {
            this.cardUID = cardUID;
            this.specialTypeTID = specialTypeTID;

            pBase = PlayerFactory.BuildNewCard(cardTID);
            if (null == pBase)
                return;

            pBase.MyClubInfoInit();

            StatUnit trainingStat = StatUnit.Build();
            for (int i = 0; i < arrTraining.Length; ++i)
                trainingStat.Add((PlayerDetailStat)i, arrTraining[i]);
            pBase.MyClubAddStat(PlayerStatus.Training, trainingStat);

            for (int i = 0; i < arrAttribute.Length; ++i)
                pBase.myClubInfo.attribute.Build(new Attribute(i, arrAttribute[i]));
            pBase.MyClubAddStat(PlayerStatus.Attribute, pBase.myClubInfo.attribute.GetStat());
        }

        public void ActiveTimer(int waitingTime, int remainTime)
        {
            this.waitingTime = waitingTime;
            waitingTimer.Active(waitingTime);
            remainTimer.Active(remainTime);
        }

        /// <summary>
        /// Least bidding time left first.
        /// </summary>
        public static int CompareByRemain(AuctionGoods left, AuctionGoods right)
        {
            return left.remainTimer.expireTime.CompareTo(right.remainTimer.expireTime);
        }
    }
}
