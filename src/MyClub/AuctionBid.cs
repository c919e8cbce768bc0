namespace MyClub
{
    /// <summary>
    /// 입찰 목록: the goods the player bid on.
    /// </summary>
    public class AuctionBid : AuctionGoodsList
    {
    }
}
