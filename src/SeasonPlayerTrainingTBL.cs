/*
 * Reads training rows by level and role into a list. GetTraining loads the file the first time it
 * is needed if no load has succeeded, and Destroy clears both the rows and that flag.
 */
using System.Collections.Generic;

/// <summary>
/// Season AI training by level, read from the "SeasonPlayerTraining" table file on first use.
/// </summary>
public class SeasonPlayerTrainingTBL : Singleton<SeasonPlayerTrainingTBL>, ITable
{
	public const int StatCount = 21;

	private List<SeasonPlayerTrainingData> lst = new List<SeasonPlayerTrainingData>();
	private bool isLoaded;

	public bool Initialize()
	{
		isLoaded = LoadData("TBL", "SeasonPlayerTraining");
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
		// Columns: level, isPitcher, trainingCount, then StatCount stat values.
		while (reader.ReadLine(out buf))
		{
			SeasonPlayerTrainingData data = new SeasonPlayerTrainingData();
			int i = 0;
			data.level = int.Parse(buf[i++]);
			// Any positive value marks a pitcher; zero or a negative value marks a fielder.
			data.isPitcher = 0 < int.Parse(buf[i++]);
			data.trainingCount = int.Parse(buf[i++]);
			data.addStats = new int[StatCount];
			for (int n = 0; n < StatCount; ++n)
				data.addStats[n] = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static SeasonPlayerTrainingData GetTraining(int level, bool isPitcher)
	{
		if (false == Inst.isLoaded)
			Inst.Initialize();

		// Returns the first row for the level and role, or the default value when none matches.
		return Inst.lst.Find(item => item.level == level && item.isPitcher == isPitcher);
	}
}
