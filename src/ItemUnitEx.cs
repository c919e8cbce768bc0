/// <summary>
/// An item unit that may be a worn team item (uniform, patch): the inventory UID it sits in,
/// when it ends and how much durability it has left.
/// </summary>
public class ItemUnitEx : ItemUnit
{
	public ItemUnitEx() : base(0, 0)
	{
	}

	public ItemUnitEx(int itemTID, long itemCount) : base(itemTID, itemCount)
	{
	}

	public ItemUnitEx(int itemTID, int uID, int endTime, long itemCount, int durability) : base(itemTID, itemCount)
	{
		this.uID = uID;
		this.endTime = endTime;
		this.durability = durability;
		expireTimer.Active(endTime);
	}

	public int uID { get; private set; }
	public int endTime { get; private set; }
	public int durability { get; private set; }
	/// <summary>
	/// Counts down the seconds left until endTime.
	/// </summary>
	public ExpireTimer expireTimer { get; private set; } = new ExpireTimer();

	/// <summary>
	/// The club item effect the item gives (MyClubUniformPatchEffect TID), 0 for none.
	/// </summary>
	public int itemEffectTID { get { ItemData data = itemData; return null == data ? 0 : (int)data.itemEffectValue; } }

	/// <summary>
	/// The inventory entry holding this item, or null when it is not in the inventory.
	/// </summary>
	public ItemBase itemBase { get { return Singleton<ItemManager>.Inst.GetItemByUID(uID); } }
}
