using System.Collections.Generic;

/// <summary>
/// The shop tab each ShopIntro place opens, read from the "ShopIntro" table file.
/// Columns: TID, shopKind, shopCategory.
/// </summary>
public class ShopIntroTBL : Singleton<ShopIntroTBL>, ITable
{
	private List<ShopIntroData> lst = new List<ShopIntroData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ShopIntro", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			ShopIntroData data = new ShopIntroData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.shopKind = int.Parse(elements[i++]);
			data.shopCategory = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static ShopIntroData GetData(ShopIntro intro)
	{
		return Inst.lst.Find(a => a.TID == (int)intro);
	}
}
