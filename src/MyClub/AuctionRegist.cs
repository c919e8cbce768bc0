using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// 판매 등록 목록 as the recruit auction screens see it: the player's goods at the auction.
    /// </summary>
    public class AuctionRegist
    {
        private AuctionRegistGoods goods { get { return Singleton<MyClubManager>.Inst.auctionMgr.regist; } }

        public List<AuctionPlayer> lst { get { return goods.lst.ConvertAll(item => new AuctionPlayer(item)); } }
        public int curCount { get { return goods.curCount; } }
        public int maxCount { get { return MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.AuctionRegistMax); } }
    }
}
