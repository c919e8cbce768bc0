using System.Collections.Generic;

/// <summary>
/// The price a card skill adds to a listing by its grade, read from the "MyClubAuctionSkillBasicPrice" table file.
/// </summary>
public class MyClubAuctionSkillBasicPriceTBL : Singleton<MyClubAuctionSkillBasicPriceTBL>, ITable
{
	private Dictionary<int, long> dicPrice = new Dictionary<int, long>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubAuctionSkillBasicPrice");
	}

	public void Destroy()
	{
		dicPrice.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: grade, price.
		while (reader.ReadLine(out buf))
			dicPrice[int.Parse(buf[0])] = long.Parse(buf[1]);
		reader.Close();
		return true;
	}

	public static long GetPrice(int grade)
	{
		long price;
		return Inst.dicPrice.TryGetValue(grade, out price) ? price : 0;
	}
}
