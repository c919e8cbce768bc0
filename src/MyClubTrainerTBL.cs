/*
 * Loads the trainer rows, one per card kind and grade, each with a value range and a cost in a
 * money type. GetData answers by card kind through a linear search.
 */
using System.Collections.Generic;

/// <summary>
/// Training points by card kind, read from the "MyClubTrainer" table file.
/// </summary>
public class MyClubTrainerTBL : Singleton<MyClubTrainerTBL>, ITable
{
	private List<MyClubTrainerData> lst = new List<MyClubTrainerData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTrainer");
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
		// Columns: cardKindTID, grade, valueMin, valueMax, moneyType, moneyValue.
		while (reader.ReadLine(out buf))
		{
			MyClubTrainerData data = new MyClubTrainerData();
			int i = 0;
			data.cardKindTID = int.Parse(buf[i++]);
			data.grade = int.Parse(buf[i++]);
			// The value bounds and the money amount are parsed as long, and the other columns as
			// int.
			data.valueMin = long.Parse(buf[i++]);
			data.valueMax = long.Parse(buf[i++]);
			data.moneyType = int.Parse(buf[i++]);
			data.moneyValue = long.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubTrainerData GetData(int cardKindTID)
	{
		// Matches on card kind only. When a kind has rows for several grades, the first one in
		// file order is returned and grade plays no part.
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID);
	}
}
