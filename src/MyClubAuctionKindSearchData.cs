/// <summary>
/// A card kind the auction can search and sell.
/// </summary>
public class MyClubAuctionKindSearchData
{
	public int kind;
	public bool isActive;
}
