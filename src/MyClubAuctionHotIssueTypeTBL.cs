/// <summary>
/// Declares the hot-issue type table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubAuctionHotIssueTypeTBL : UnreadTable<MyClubAuctionHotIssueTypeTBL>
{
}
