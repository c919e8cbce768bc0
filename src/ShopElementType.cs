/// <summary>
/// Where a shop goods row was found; goods of the shop list are None.
/// </summary>
public enum ShopElementType
{
	None
}
