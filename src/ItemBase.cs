/// <summary>
/// One inventory slot: its UID, the item unit it holds and the state the server keeps for it.
/// </summary>
public class ItemBase
{
	public ItemBase(int itemUID, int itemTID, int itemCount, byte itemState, int remainTime, int proficiency)
	{
		this.itemUID = itemUID;
		this.itemUnit = new ItemUnit(itemTID, itemCount);
		this.itemState = itemState;
		this.remainTime = remainTime;
		this.proficiency = proficiency;
	}

	public int itemUID { get; private set; }
	public ItemUnit itemUnit { get; private set; }
	public byte itemState { get; private set; }
	public int remainTime { get; private set; }
	public int proficiency { get; private set; }

	public int itemTID { get { return itemUnit.itemTID; } }
	public int itemCount { get { return (int)itemUnit.itemCount; } }
	public ItemData itemData { get { return itemUnit.itemData; } }
	public int itemEffTID { get { ItemData data = itemData; return null == data ? 0 : (int)data.itemEffectValue; } }

	public void AddCount(int count)
	{
		itemUnit.AddCount(count);
	}
}
