/*
 * Loads count-to-point rows into a list and answers lookups by exact count with a linear search.
 */
using System.Collections.Generic;

/// <summary>
/// Trade points by training count, read from the "MyClubTrainingCombinatePoint" table file.
/// </summary>
public class MyClubTrainingCombinatePointTBL : Singleton<MyClubTrainingCombinatePointTBL>, ITable
{
	private List<MyClubTrainingCombinatePointData> lst = new List<MyClubTrainingCombinatePointData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTrainingCombinatePoint");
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
		// Columns: count, point.
		while (reader.ReadLine(out buf))
		{
			MyClubTrainingCombinatePointData data = new MyClubTrainingCombinatePointData();
			data.count = int.Parse(buf[0]);
			data.point = int.Parse(buf[1]);
			// Rows keep file order, and nothing checks that counts rise or don't repeat.
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubTrainingCombinatePointData GetData(int count)
	{
		// Matches the count exactly, so a count between listed rows gives null rather than the
		// nearest row, and a repeated count gives its first row.
		return Inst.lst.Find(item => item.count == count);
	}
}
