/*
 * Loads the card-kind upgrade flags into a list when Initialize opens the table. It answers
 * lookups by card kind with a linear search. Destroy empties the list, so a later Initialize
 * starts from nothing instead of appending to the old rows.
 */
using System.Collections.Generic;

/// <summary>
/// Card kinds that can be upgraded, read from the "MyClubPlayerPromteDefine" table file.
/// </summary>
public class MyClubPlayerPromteDefineTBL : Singleton<MyClubPlayerPromteDefineTBL>, ITable
{
	private List<MyClubPlayerPromteDefineData> lst = new List<MyClubPlayerPromteDefineData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubPlayerPromteDefine");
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
		// Columns: cardKindTID, isAbleUpgrade.
		while (reader.ReadLine(out buf))
		{
			MyClubPlayerPromteDefineData data = new MyClubPlayerPromteDefineData();
			data.cardKindTID = int.Parse(buf[0]);
			// Any positive number in the second column counts as upgradable; zero or a negative
			// number does not.
			data.isAbleUpgrade = 0 < int.Parse(buf[1]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubPlayerPromteDefineData GetData(int cardKindTID)
	{
		// Find returns the first row whose kind matches, or null when none does, so with a
		// repeated kind the earlier row in the file wins.
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID);
	}
}
