/// <summary>
/// How an item is kept once received.
/// </summary>
public enum ItemStorageType
{
	None,
	Inventory,
	Direct
}
