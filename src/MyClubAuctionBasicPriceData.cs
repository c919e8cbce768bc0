/// <summary>
/// The lowest price a card kind can be listed at.
/// </summary>
public class MyClubAuctionBasicPriceData
{
	public int cardKindTID;
	public bool isSpecial;
	/// <summary>
	/// 1: basePrice is multiplied by the card's overall.
	/// </summary>
	public int multipleType;
	public long basePrice;
	public long attributePrice;
}
