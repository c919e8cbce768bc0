using System.Collections.Generic;

/// <summary>
/// Promotion outcomes by type, read from the "MyClubPromote" table file.
/// </summary>
public class MyClubPromoteTBL : Singleton<MyClubPromoteTBL>, ITable
{
	private List<MyClubPromoteData> lst = new List<MyClubPromoteData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubPromote");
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
		// Columns: type, classTID, growCardKindTID, getProb; rows of a type are listed by class.
		while (reader.ReadLine(out buf))
		{
			MyClubPromoteData data = new MyClubPromoteData();
			int i = 0;
			data.type = int.Parse(buf[i++]);
			data.classTID = int.Parse(buf[i++]);
			data.growCardKindTID = int.Parse(buf[i++]);
			data.getProb = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// Null when the type has no rows.
	/// </summary>
	public static List<MyClubPromoteData> GetListByType(int type)
	{
		List<MyClubPromoteData> result = Inst.lst.FindAll(item => item.type == type);
		return (0 < result.Count) ? result : null;
	}
}
