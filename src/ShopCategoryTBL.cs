using System.Collections.Generic;

/// <summary>
/// The sub tabs of each shop tab, in tab order, read from the "ShopCategory" table file.
/// Columns: TID, kindTID, name, rescName, isNotification, isDefault.
/// </summary>
public class ShopCategoryTBL : Singleton<ShopCategoryTBL>, ITable
{
	private List<ShopCategoryData> lst = new List<ShopCategoryData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ShopCategory", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			ShopCategoryData data = new ShopCategoryData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.kindTID = int.Parse(elements[i++]);
			data.name = elements[i++];
			data.rescName = elements[i++];
			data.isNotification = 0 < int.Parse(elements[i++]);
			data.isDefault = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static List<ShopCategoryData> GetList(int kindTID)
	{
		return Inst.lst.FindAll(a => a.kindTID == kindTID);
	}

	/// <summary>
	/// The category the shop opens on when no place chose one.
	/// </summary>
	public static ShopCategoryData GetDefaultData()
	{
		return Inst.lst.Find(a => a.isDefault);
	}

	public static ShopCategoryData GetFirstData(int kindTID)
	{
		return Inst.lst.Find(a => a.kindTID == kindTID);
	}
}
