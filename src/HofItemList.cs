using System.Collections.Generic;

/// <summary>
/// The hall-of-fame items of a category, in table order.
/// </summary>
public class HofItemList
{
	public List<HofItem> list = new List<HofItem>();

	public int Count { get { return list.Count; } }

	public HofItem this[int index] { get { return (0 <= index && index < list.Count) ? list[index] : null; } }

	/// <summary>
	/// An item of the table row, titled with its category's title.
	/// </summary>
	public void Add(MissionHofTBLData tblData, string title)
	{
		HofItem item = new HofItem(tblData);
		item.title = title;
		list.Add(item);
	}

	public void AddRange(List<HofItem> items)
	{
		list.AddRange(items);
	}

	public void Clear()
	{
		list.Clear();
	}
}
