using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// A_AUCTION_HOT_ISSUE_PLAYER: the week it covers; the scene fills lstPlayerDatas from the
    /// items.
    /// </summary>
    public class AuctionHotIssueInfo
    {
        public int startDate;
        public int nowDate;
        public byte prevWeek;
        public List<MyClubAuctionHotIssueScene.SlotData> lstPlayerDatas;
    }
}
