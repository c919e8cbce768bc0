/// <summary>
/// Which inventory tab holds an item.
/// </summary>
public enum ItemStorageCategory
{
	None,
	Common,
	MyClub,
	League
}
