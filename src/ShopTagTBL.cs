using System.Collections.Generic;

/// <summary>
/// Tags shown on shop goods, read from the "ShopTag" table file.
/// Columns: TID, name, nameColorID, backColorID.
/// </summary>
public class ShopTagTBL : Singleton<ShopTagTBL>, ITable
{
	private List<ShopTagData> lst = new List<ShopTagData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ShopTag", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			ShopTagData data = new ShopTagData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.name = elements[i++];
			data.nameColorID = int.Parse(elements[i++]);
			data.backColorID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static ShopTagData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
