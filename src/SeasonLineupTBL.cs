/*
 * Reads lineup rows into a list and finds one by level, team and card. GetLineup loads the file on
 * first use when Initialize has not succeeded, and Destroy resets that flag.
 */
using System.Collections.Generic;

/// <summary>
/// Season AI card skills, read from the "SeasonLineup" table file on first use.
/// </summary>
public class SeasonLineupTBL : Singleton<SeasonLineupTBL>, ITable
{
	public const int AttributeCount = 3;

	private List<SeasonLineupData> lst = new List<SeasonLineupData>();
	private bool isLoaded;

	public bool Initialize()
	{
		// isLoaded only records success, so a failed load is tried again at the next lookup.
		isLoaded = LoadData("TBL", "SeasonLineup");
		return isLoaded;
	}

	public void Destroy()
	{
		lst.Clear();
		isLoaded = false;
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: level, teamTID, cardTID, then AttributeCount attribute TIDs.
		while (reader.ReadLine(out buf))
		{
			SeasonLineupData data = new SeasonLineupData();
			// i walks the columns in order, so the attribute TIDs start at column 3.
			int i = 0;
			data.level = int.Parse(buf[i++]);
			data.teamTID = int.Parse(buf[i++]);
			data.cardTID = int.Parse(buf[i++]);
			data.attributeTIDs = new int[AttributeCount];
			for (int n = 0; n < AttributeCount; ++n)
				data.attributeTIDs[n] = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static SeasonLineupData GetLineup(int level, int teamTID, int cardTID)
	{
		if (false == Inst.isLoaded)
			Inst.Initialize();

		// The first matching row wins. With no match, Find returns the default value.
		return Inst.lst.Find(item => item.level == level && item.teamTID == teamTID && item.cardTID == cardTID);
	}
}
