/*
 * Loads two lists, the series pairings and the games of each series type, and filters them by key
 * on request. A pairing's seriesType links it to its schedule rows, so a caller can first get the
 * pairings of a seriesCase, then the schedule of each pairing's seriesType.
 */
using System.Collections.Generic;

/// <summary>
/// Postseason pairings and series games, read from the "SeasonPostSeasonMatch" and
/// "SeasonPostSeasonSchedule" table files.
/// </summary>
public class SeasonPostSeasonTBL : Singleton<SeasonPostSeasonTBL>, ITable
{
	private List<SeasonPostSeasonMatchData> lstMatch = new List<SeasonPostSeasonMatchData>();
	private List<SeasonPostSeasonScheduleData> lstSchedule = new List<SeasonPostSeasonScheduleData>();

	public bool Initialize()
	{
		// The && stops at the first failure. If the match file fails, the schedule is never read.
		// If only the schedule fails, the match rows stay loaded while Initialize still returns
		// false.
		return LoadMatch("TBL", "SeasonPostSeasonMatch") && LoadSchedule("TBL", "SeasonPostSeasonSchedule");
	}

	public void Destroy()
	{
		lstMatch.Clear();
		lstSchedule.Clear();
	}

	private bool LoadMatch(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: seriesCase, seriesType, awayRank, homeRank.
		while (reader.ReadLine(out buf))
		{
			SeasonPostSeasonMatchData data = new SeasonPostSeasonMatchData();
			int i = 0;
			data.seriesCase = int.Parse(buf[i++]);
			data.seriesType = int.Parse(buf[i++]);
			data.awayRank = int.Parse(buf[i++]);
			data.homeRank = int.Parse(buf[i++]);
			lstMatch.Add(data);
		}
		reader.Close();
		return true;
	}

	private bool LoadSchedule(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: seriesType, roundNumber, winCount.
		while (reader.ReadLine(out buf))
		{
			SeasonPostSeasonScheduleData data = new SeasonPostSeasonScheduleData();
			int i = 0;
			data.seriesType = int.Parse(buf[i++]);
			data.roundNumber = int.Parse(buf[i++]);
			data.winCount = int.Parse(buf[i++]);
			lstSchedule.Add(data);
		}
		reader.Close();
		return true;
	}

	public static List<SeasonPostSeasonMatchData> GetMatchDataList(int seriesCase)
	{
		// FindAll returns a new list, which is empty when no pairing has this seriesCase.
		return Inst.lstMatch.FindAll(item => item.seriesCase == seriesCase);
	}

	public static List<SeasonPostSeasonScheduleData> GetScheduleDataList(int seriesType)
	{
		// Returns a new list of the rows of one series type, in file order, or an empty list when
		// there are none.
		return Inst.lstSchedule.FindAll(item => item.seriesType == seriesType);
	}
}
