/*
 * Creates one list of each auction kind at construction; the setters are private, so these
 * instances last as long as the manager.
 */
namespace MyClub
{
    /// <summary>
    /// 옥션 매니저: the lists the auction replies fill.
    /// </summary>
    public class AuctionManager
    {
        public AuctionManager()
        {
            recruit = new AuctionRecruit();
            interest = new AuctionInterest();
            regist = new AuctionRegistGoods();
            bid = new AuctionBid();
        }

        public AuctionRecruit recruit { get; private set; }
        public AuctionInterest interest { get; private set; }
        public AuctionRegistGoods regist { get; private set; }
        public AuctionBid bid { get; private set; }
    }
}
