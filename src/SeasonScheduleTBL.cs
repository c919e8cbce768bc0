using System.Collections.Generic;

/// <summary>
/// Pennant race games by season level, read from the "SeasonSchedule" table file.
/// </summary>
public class SeasonScheduleTBL : Singleton<SeasonScheduleTBL>, ITable
{
	private List<SeasonScheduleData> lst = new List<SeasonScheduleData>();
	private bool isLoaded;

	public bool Initialize()
	{
		isLoaded = LoadData("TBL", "SeasonSchedule");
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
		// Columns: level, roundNumber, awayTeamIndex, homeTeamIndex.
		while (reader.ReadLine(out buf))
		{
			SeasonScheduleData data = new SeasonScheduleData();
			int i = 0;
			data.level = int.Parse(buf[i++]);
			data.roundNumber = int.Parse(buf[i++]);
			data.awayTeamIndex = int.Parse(buf[i++]);
			data.homeTeamIndex = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// The level's games in round order; the table loads on first use as no one registers it.
	/// </summary>
	public static List<SeasonScheduleData> GetSchedule(int level)
	{
		if (false == Inst.isLoaded)
			Inst.Initialize();

		List<SeasonScheduleData> result = Inst.lst.FindAll(item => item.level == level);
		result.Sort((l, r) => l.roundNumber.CompareTo(r.roundNumber));
		return result;
	}
}
