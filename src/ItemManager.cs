using System.Collections.Generic;

/// <summary>
/// The account's inventory, keyed by inventory UID: filled by the item load at login and kept
/// in step with every reply that gives, uses or removes items.
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
	private Dictionary<int, ItemBase> items = new Dictionary<int, ItemBase>();

	/// <summary>
	/// A UID already held adds to its count; a new UID makes a new slot.
	/// </summary>
	public void AddItem(int itemUID, int itemTID, int itemCount, byte itemState, int remainTime, int proficiency)
	{
		ItemBase item;
		if (items.TryGetValue(itemUID, out item))
			item.AddCount(itemCount);
		else
			items.Add(itemUID, new ItemBase(itemUID, itemTID, itemCount, itemState, remainTime, proficiency));
	}

	/// <summary>
	/// Lowers the slot's count; the slot is removed once empty. Returns the slot, or null when the
	/// UID is not held.
	/// </summary>
	public ItemBase UseItem(int itemUID, int useCount)
	{
		ItemBase item = GetItemByUID(itemUID);
		if (null == item)
			return null;

		item.AddCount(-useCount);
		if (0 >= item.itemCount)
			items.Remove(itemUID);
		return item;
	}

	public void DelItem(int itemUID)
	{
		items.Remove(itemUID);
	}

	/// <summary>
	/// Empties the inventory before a login's item load fills it.
	/// </summary>
	public void CleanUp()
	{
		items.Clear();
	}

	/// <summary>
	/// The slots of one storage tab (None for all) and one item kind (-1 for all, else the
	/// ItemKind table row at that index), in item table order.
	/// </summary>
	public List<ItemBase> GetItems(ItemStorageCategory category, int filterType, ItemSort sort)
	{
		ItemKindData kind = 0 <= filterType ? ItemKindTBL.GetData(filterType) : null;
		List<ItemBase> list = new List<ItemBase>();
		foreach (ItemBase item in items.Values)
		{
			ItemData data = item.itemData;
			if (null == data)
				continue;
			if (ItemStorageCategory.None != category && data.storageCategory != category)
				continue;
			if (null != kind && data.itemKindTID != kind.TID)
				continue;
			list.Add(item);
		}

		list.Sort((a, b) => 0 != a.itemTID.CompareTo(b.itemTID) ? a.itemTID.CompareTo(b.itemTID) : a.itemUID.CompareTo(b.itemUID));
		return list;
	}

	public ItemBase GetItemByUID(int itemUID)
	{
		ItemBase item;
		items.TryGetValue(itemUID, out item);
		return item;
	}
}
