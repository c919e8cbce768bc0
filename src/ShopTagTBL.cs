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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			ShopTagData data = new ShopTagData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.name = array[num++];
			data.nameColorID = int.Parse(array[num++]);
			data.backColorID = int.Parse(array[num++]);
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
