using System.Collections.Generic;

/// <summary>
/// Trade outcome chances by trade points, read from the "MyClubCombinatePlayerKindProb" table file.
/// </summary>
public class MyClubCombinatePlayerKindProbTBL : Singleton<MyClubCombinatePlayerKindProbTBL>, ITable
{
	private List<MyClubCombinatePlayerKindProbData> lst = new List<MyClubCombinatePlayerKindProbData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubCombinatePlayerKindProb");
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
		// Columns: minPoint, maxPoint, cardClassTID, cardKindTID, prob.
		while (reader.ReadLine(out buf))
		{
			MyClubCombinatePlayerKindProbData data = new MyClubCombinatePlayerKindProbData();
			int i = 0;
			data.minPoint = int.Parse(buf[i++]);
			data.maxPoint = int.Parse(buf[i++]);
			data.cardClassTID = int.Parse(buf[i++]);
			data.cardKindTID = int.Parse(buf[i++]);
			data.prob = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// The outcomes of a trade worth these points; null when none.
	/// </summary>
	public static List<MyClubCombinatePlayerKindProbData> GetProbList(int tradePoint)
	{
		List<MyClubCombinatePlayerKindProbData> result = Inst.lst.FindAll(item => item.minPoint <= tradePoint && tradePoint <= item.maxPoint);
		return (0 < result.Count) ? result : null;
	}
}
