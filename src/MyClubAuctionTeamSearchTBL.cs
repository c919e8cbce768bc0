/// <summary>
/// Declares the auction team-search table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubAuctionTeamSearchTBL : UnreadTable<MyClubAuctionTeamSearchTBL>
{
}
