using System.Collections.Generic;

/// <summary>
/// Weekly rewards by versus mode, ranking and rank range, read from the "MyClubVersusWeeklyResultRank" table file.
/// </summary>
public class MyClubVersusWeeklyResultRankTBL : Singleton<MyClubVersusWeeklyResultRankTBL>, ITable
{
	public const int ItemCount = 3;

	private List<MyClubVersusWeeklyResultRankData> lst = new List<MyClubVersusWeeklyResultRankData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubVersusWeeklyResultRank");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: type, rankType, minRank, maxRank, moneyType, moneyValue, then ItemCount pairs of itemTID, itemCount.
		while (reader.ReadLine(out buf))
		{
			MyClubVersusWeeklyResultRankData data = new MyClubVersusWeeklyResultRankData();
			int i = 0;
			data.type = int.Parse(buf[i++]);
			data.rankType = int.Parse(buf[i++]);
			data.minRank = int.Parse(buf[i++]);
			data.maxRank = int.Parse(buf[i++]);
			data.moneyType = int.Parse(buf[i++]);
			data.moneyValue = int.Parse(buf[i++]);
			data.items = new ItemUnitEx[ItemCount];
			for (int n = 0; n < ItemCount; ++n)
			{
				int itemTID = int.Parse(buf[i++]);
				data.items[n] = new ItemUnitEx(itemTID, int.Parse(buf[i++]));
			}
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// The row of the mode and ranking whose rank range holds the rank.
	/// </summary>
	public static MyClubVersusWeeklyResultRankData GetData(int type, int rankType, int rank)
	{
		return Inst.lst.Find(item => item.type == type && item.rankType == rankType && item.minRank <= rank && rank <= item.maxRank);
	}
}
