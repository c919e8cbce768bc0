using System.Collections.Generic;

/// <summary>
/// Item kinds the inventory filters by, in filter order, read from the "ItemKind" table file.
/// Columns: TID, kindName.
/// </summary>
public class ItemKindTBL : Singleton<ItemKindTBL>, ITable
{
	private List<ItemKindData> lst = new List<ItemKindData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ItemKind", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			ItemKindData data = new ItemKindData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.kindName = elements[i++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public int Count { get { return lst.Count; } }

	/// <summary>
	/// The kind at a filter index, or null past the end.
	/// </summary>
	public static ItemKindData GetData(int index)
	{
		return (0 <= index && index < Inst.lst.Count) ? Inst.lst[index] : null;
	}
}
