/*
 * Reads each level's team and game counts into a list, and GetData finds a row by level.
 */
using System.Collections.Generic;

/// <summary>
/// Season make-ups by level, read from the "SeasonSpec" table file.
/// </summary>
public class SeasonSpecTBL : Singleton<SeasonSpecTBL>, ITable
{
	private List<SeasonSpecData> lst = new List<SeasonSpecData>();

	public bool Initialize()
	{
		return LoadData("TBL", "SeasonSpec");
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
		// Columns: level, teamCount, gameCount.
		while (reader.ReadLine(out buf))
		{
			SeasonSpecData data = new SeasonSpecData();
			// Columns are read by fixed index, so a row needs at least three fields.
			data.level = int.Parse(buf[0]);
			data.teamCount = int.Parse(buf[1]);
			data.gameCount = int.Parse(buf[2]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static SeasonSpecData GetData(int level)
	{
		// The first row with this level wins; otherwise the default value is returned.
		return Inst.lst.Find(item => item.level == level);
	}
}
