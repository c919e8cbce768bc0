/*
 * Loads the card-kind trade point table into a list through Initialize and answers lookups by card
 * kind; Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// Trade points by card kind, read from the "MyClubPlayerKindCombinatePoint" table file.
/// </summary>
public class MyClubPlayerKindCombinatePointTBL : Singleton<MyClubPlayerKindCombinatePointTBL>, ITable
{
	private List<MyClubPlayerKindCombinatePointData> lst = new List<MyClubPlayerKindCombinatePointData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubPlayerKindCombinatePoint");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		// Only a failed open returns false; an opened file returns true even when it has no rows.
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: cardKindTID, point.
		while (reader.ReadLine(out buf))
		{
			MyClubPlayerKindCombinatePointData data = new MyClubPlayerKindCombinatePointData();
			data.cardKindTID = int.Parse(buf[0]);
			data.point = int.Parse(buf[1]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubPlayerKindCombinatePointData GetData(int cardKindTID)
	{
		// Returns the first row for the card kind, in file order.
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID);
	}
}
