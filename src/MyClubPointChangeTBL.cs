using System.Collections.Generic;

/// <summary>
/// The quick picks of the point exchange, read from the "MyClubPointChange" table file.
/// </summary>
public class MyClubPointChangeTBL : Singleton<MyClubPointChangeTBL>, ITable
{
	private List<MyClubPointChangeData> lst = new List<MyClubPointChangeData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubPointChange");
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
		// Columns: tID, type, stringID, valueMin.
		while (reader.ReadLine(out buf))
		{
			MyClubPointChangeData data = new MyClubPointChangeData();
			int i = 0;
			data.tID = int.Parse(buf[i++]);
			data.type = (MyClubPointChangeData.Type)int.Parse(buf[i++]);
			data.stringID = int.Parse(buf[i++]);
			data.valueMin = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// Null when the table is empty.
	/// </summary>
	public static List<MyClubPointChangeData> GetDatas()
	{
		return (0 < Inst.lst.Count) ? Inst.lst : null;
	}
}
