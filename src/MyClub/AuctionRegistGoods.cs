namespace MyClub
{
    /// <summary>
    /// 판매 등록 목록: the player's own goods at the auction, as the regist list reply gives them.
    /// </summary>
    public class AuctionRegistGoods : AuctionGoodsList
    {
    }
}
