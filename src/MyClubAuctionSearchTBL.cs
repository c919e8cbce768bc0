/// <summary>
/// Declares the auction search table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubAuctionSearchTBL : UnreadTable<MyClubAuctionSearchTBL>
{
}
