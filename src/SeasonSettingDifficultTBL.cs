/*
 * Reads one row per level into a list, and GetData returns the first row whose level matches.
 */
using System.Collections.Generic;

/// <summary>
/// Season levels, read from the "SeasonSettingDifficult" table file.
/// </summary>
public class SeasonSettingDifficultTBL : Singleton<SeasonSettingDifficultTBL>, ITable
{
	private List<SeasonSettingDifficult> lst = new List<SeasonSettingDifficult>();

	public bool Initialize()
	{
		return LoadData("TBL", "SeasonSettingDifficult");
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
		// Columns: level, levelName, iconRescName, gameCount.
		while (reader.ReadLine(out buf))
		{
			SeasonSettingDifficult data = new SeasonSettingDifficult();
			int i = 0;
			data.level = int.Parse(buf[i++]);
			// The two text columns are kept as read, with no parsing.
			data.levelName = buf[i++];
			data.iconRescName = buf[i++];
			data.gameCount = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static SeasonSettingDifficult GetData(int level)
	{
		// Returns the default value when no row has this level.
		return Inst.lst.Find(item => item.level == level);
	}
}
