namespace Shop
{
	/// <summary>
	/// One way to buy a goods row: how many of which item, its prices and any bonus item.
	/// </summary>
	public class BuyOption
	{
		public int itemTID;
		public int itemCount;
		public int priceOriginal;
		public int priceDiscount;
		public ItemUnitEx bonusItem;
	}
}
