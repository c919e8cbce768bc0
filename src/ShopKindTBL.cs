using System.Collections.Generic;

/// <summary>
/// The shop's main tabs, read from the "ShopKind" table file.
/// Columns: kindTID, orderNo, name, rescName, isNotification.
/// </summary>
public class ShopKindTBL : Singleton<ShopKindTBL>, ITable
{
	private List<ShopKindData> lst = new List<ShopKindData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ShopKind", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			ShopKindData data = new ShopKindData();
			int i = 0;
			data.kindTID = int.Parse(elements[i++]);
			data.orderNo = int.Parse(elements[i++]);
			data.name = elements[i++];
			data.rescName = elements[i++];
			data.isNotification = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static List<ShopKindData> GetList()
	{
		return Inst.lst;
	}
}
