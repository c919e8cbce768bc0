/*
 * Loads uniform and patch stat rows into a list. Each row is a TID, a string ID and then one value
 * per stat in stat-number order. GetData answers by TID with a linear search.
 */
using System.Collections.Generic;

/// <summary>
/// Uniform and patch stats, read from the "MyClubUniformPatchStat" table file.
/// </summary>
public class MyClubUniformPatchStatTBL : Singleton<MyClubUniformPatchStatTBL>, ITable
{
	private List<MyClubUniformPatchStatData> lst = new List<MyClubUniformPatchStatData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubUniformPatchStat");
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
		// Columns: TID, stringID, then one value per PlayerDetailStat.
		while (reader.ReadLine(out buf))
		{
			MyClubUniformPatchStatData data = new MyClubUniformPatchStatData();
			int i = 0;
			data.TID = int.Parse(buf[i++]);
			data.stringID = int.Parse(buf[i++]);
			// Each row gets its own stat set.
			data.addStat = StatUnit.Build();
			// Every column after the first two goes to the next stat number, so the row's width
			// decides how many stats are set; for example, a row of 5 columns sets stats 0, 1 and
			// 2. The loop stops on the column count rather than on the enum size.
			for (int stat = 0; i < buf.Length; ++stat)
				data.addStat.Add((PlayerDetailStat)stat, int.Parse(buf[i++]));
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubUniformPatchStatData GetData(int TID)
	{
		return Inst.lst.Find(item => item.TID == TID);
	}
}
