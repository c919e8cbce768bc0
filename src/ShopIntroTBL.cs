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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			ShopIntroData data = new ShopIntroData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.shopKind = int.Parse(array[num++]);
			data.shopCategory = int.Parse(array[num++]);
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
