namespace MyClub
{
    /// <summary>
    /// 영입 목록: one page of goods of the default list or of a search, with the bids left today.
    /// </summary>
    public class AuctionRecruit : AuctionGoodsList
    {
        public int maxPage;
        public int currPage;
        public int remainBicCount;
        public int maxBidCount;
        /// <summary>
        /// The page is the default list rather than search results.
        /// </summary>
        public bool isDefault;

        public void Clear()
        {
            ClearGoods();
            maxPage = 0;
            currPage = 0;
        }
    }
}
