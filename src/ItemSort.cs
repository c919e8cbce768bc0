/// <summary>
/// Orders the inventory can be listed in.
/// </summary>
public enum ItemSort
{
	SortNo
}
