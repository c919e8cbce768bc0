/*
 * Loads the mentoring table into a list and looks up a row by card kind and skill count.
 * Initialize reads the file, Destroy empties the list, and GetData returns the first row matching
 * both keys, or null when none does.
 */
using System.Collections.Generic;

/// <summary>
/// Skill points by card kind and skill count, read from the "MyClubMentoring" table file.
/// </summary>
public class MyClubMentoringTBL : Singleton<MyClubMentoringTBL>, ITable
{
	private List<MyClubMentoringData> lst = new List<MyClubMentoringData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubMentoring");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		// If the file fails to open, Initialize returns false and the list stays as it was.
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: cardKindTID, useCount, kindValue, countValue.
		while (reader.ReadLine(out buf))
		{
			MyClubMentoringData data = new MyClubMentoringData();
			int i = 0;
			data.cardKindTID = int.Parse(buf[i++]);
			data.useCount = int.Parse(buf[i++]);
			data.kindValue = int.Parse(buf[i++]);
			data.countValue = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubMentoringData GetData(int cardKindTID, int useCount)
	{
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID && item.useCount == useCount);
	}
}
