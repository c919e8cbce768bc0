using System.Collections.Generic;

/// <summary>
/// Lineup place groups the club effects target, read from the "MyClubLineupDefine" table file.
/// </summary>
public class MyClubLineupDefineTBL : Singleton<MyClubLineupDefineTBL>, ITable
{
	private List<MyClubLineupDefineData> lst = new List<MyClubLineupDefineData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubLineupDefine");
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
		// Columns: TID, stringID, then pairs of isPitcher (0/1), lineupIdx to the end of the row.
		while (reader.ReadLine(out buf))
		{
			MyClubLineupDefineData data = new MyClubLineupDefineData();
			int i = 0;
			data.TID = int.Parse(buf[i++]);
			data.stringID = int.Parse(buf[i++]);
			while (i + 1 < buf.Length)
			{
				MyClubLineupDefineData.Slot slot = new MyClubLineupDefineData.Slot();
				slot.isPitcher = 0 < int.Parse(buf[i++]);
				slot.lineupIdx = int.Parse(buf[i++]);
				data.lineup.Add(slot);
			}
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubLineupDefineData GetData(int TID)
	{
		return Inst.lst.Find(item => item.TID == TID);
	}
}
