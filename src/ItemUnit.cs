/// <summary>
/// An item and a count: a reward, a price or what an inventory slot holds.
/// </summary>
public class ItemUnit
{
	public ItemUnit(int itemTID, long itemCount)
	{
		this.itemTID = itemTID;
		this.itemCount = itemCount;
	}

	public int itemTID { get; protected set; }
	public long itemCount { get; protected set; }
	public ItemData itemData { get { return ItemTBL.GetData(itemTID); } }
	public bool isValid { get { return 0 < itemTID; } }

	/// <summary>
	/// Marks a worn item as worn out, with the refinery level it had.
	/// </summary>
	public bool isExpire { get; private set; }
	public int refineryLevel { get; private set; }

	public void SetExprie(byte isExpire, int refineryLevel)
	{
		this.isExpire = 1 == isExpire;
		this.refineryLevel = refineryLevel;
	}

	public void AddCount(long count)
	{
		itemCount += count;
	}
}
