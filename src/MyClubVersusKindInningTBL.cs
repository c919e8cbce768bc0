/*
 * Loads versus-mode inning rows into a list and returns every row of a given type, in file order.
 */
using System.Collections.Generic;

/// <summary>
/// Inning counts by versus mode, read from the "MyClubVersusKindInning" table file.
/// </summary>
public class MyClubVersusKindInningTBL : Singleton<MyClubVersusKindInningTBL>, ITable
{
	private List<MyClubVersusKindInningData> lst = new List<MyClubVersusKindInningData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubVersusKindInning");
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
		// Columns: tID, type, stringID, isOn.
		while (reader.ReadLine(out buf))
		{
			MyClubVersusKindInningData data = new MyClubVersusKindInningData();
			int i = 0;
			data.tID = int.Parse(buf[i++]);
			data.type = int.Parse(buf[i++]);
			data.stringID = int.Parse(buf[i++]);
			// Any positive number counts as on.
			data.isOn = 0 < int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static List<MyClubVersusKindInningData> GetDatasByType(int type)
	{
		// FindAll returns a new list, which is empty rather than null when no row has the type.
		// Rows with isOn false are included.
		return Inst.lst.FindAll(item => item.type == type);
	}
}
