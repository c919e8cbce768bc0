using System.Collections.Generic;

/// <summary>
/// Special trade chances by card kind, read from the "MyClubSpecialCombinateProb" table file.
/// </summary>
public class MyClubSpecialCombinateProbTBL : Singleton<MyClubSpecialCombinateProbTBL>, ITable
{
	private List<MyClubSpecialCombinateProbData> lst = new List<MyClubSpecialCombinateProbData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubSpecialCombinateProb");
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
		// Columns: srcKindTID, cardKindTID, cardClassTID, prob, noneKindTID.
		while (reader.ReadLine(out buf))
		{
			MyClubSpecialCombinateProbData data = new MyClubSpecialCombinateProbData();
			int i = 0;
			data.srcKindTID = int.Parse(buf[i++]);
			data.cardKindTID = int.Parse(buf[i++]);
			data.cardClassTID = int.Parse(buf[i++]);
			data.prob = int.Parse(buf[i++]);
			data.noneKindTID = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// The kinds a special trade of this kind can give, by kind; null when none.
	/// </summary>
	public static Dictionary<int, MyClubSpecialCombinateProbData> GetProbList(int srcKindTID)
	{
		Dictionary<int, MyClubSpecialCombinateProbData> result = new Dictionary<int, MyClubSpecialCombinateProbData>();
		foreach (MyClubSpecialCombinateProbData data in Inst.lst)
		{
			if (data.srcKindTID == srcKindTID && false == result.ContainsKey(data.cardKindTID))
				result.Add(data.cardKindTID, data);
		}
		return (0 < result.Count) ? result : null;
	}

	/// <summary>
	/// Each kind the table gives, with its card class.
	/// </summary>
	public static Dictionary<int, int> GetClassList()
	{
		Dictionary<int, int> result = new Dictionary<int, int>();
		foreach (MyClubSpecialCombinateProbData data in Inst.lst)
			result[data.cardKindTID] = data.cardClassTID;
		return result;
	}
}
