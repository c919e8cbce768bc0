/// <summary>
/// Declares the hot-issue schedule table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubAuctionHotIssueScheduleTBL : UnreadTable<MyClubAuctionHotIssueScheduleTBL>
{
}
