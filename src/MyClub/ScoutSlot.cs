namespace MyClub
{
    /// <summary>
    /// One FA scout slot: its contract time, its price and the player it found.
    /// </summary>
    public class ScoutSlot
    {
        public ScoutSlot(int slotNo, int expireTime, MoneyType moneyType, long cost, bool isBuy)
        {
            this.slotNo = slotNo;
            this.moneyType = moneyType;
            this.cost = cost;
            this.isBuy = isBuy;

            expireTimer = new ExpireTimer();
            expireTimer.Active(expireTime);
        }

        public int slotNo { get; private set; }
        public ExpireTimer expireTimer { get; private set; }
        public MoneyType moneyType { get; private set; }
        public long cost { get; private set; }
        public bool isBuy { get; set; }
        public PlayerBase slotPlayer { get; set; }

        /// <summary>
        /// A slot can be recruited from once it holds a player that was not bought yet.
        /// </summary>
        public bool isAbleRecruit { get { return false == isBuy && null != slotPlayer; } }
    }
}
