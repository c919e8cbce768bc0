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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			ShopKindData data = new ShopKindData();
			int num = 0;
			data.kindTID = int.Parse(array[num++]);
			data.orderNo = int.Parse(array[num++]);
			data.name = array[num++];
			data.rescName = array[num++];
			data.isNotification = 0 < int.Parse(array[num++]);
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
