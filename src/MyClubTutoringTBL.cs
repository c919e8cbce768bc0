using System.Collections.Generic;

/// <summary>
/// Skill level-up costs by card kind and level, read from the "MyClubTutoring" table file.
/// </summary>
public class MyClubTutoringTBL : Singleton<MyClubTutoringTBL>, ITable
{
	private List<MyClubTutoringData> lst = new List<MyClubTutoringData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTutoring");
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
		// Columns: cardKindTID, level, needPoint, succeess.
		while (reader.ReadLine(out buf))
		{
			MyClubTutoringData data = new MyClubTutoringData();
			int i = 0;
			data.cardKindTID = int.Parse(buf[i++]);
			data.level = int.Parse(buf[i++]);
			data.needPoint = int.Parse(buf[i++]);
			data.succeess = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubTutoringData GetData(int cardKindTID, int level)
	{
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID && item.level == level);
	}
}
