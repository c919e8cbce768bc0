/*
 * Loads every row into one list when Initialize runs, and GetDataList hands out that same list.
 * Destroy empties it.
 */
using System.Collections.Generic;

/// <summary>
/// Home run derby rounds, read from the "SeasonHomerunTournament" table file.
/// </summary>
public class SeasonHomerunTournamentTBL : Singleton<SeasonHomerunTournamentTBL>, ITable
{
	private List<SeasonHomerunTournament> lst = new List<SeasonHomerunTournament>();

	public bool Initialize()
	{
		// Rows are appended, so each Initialize since the last Destroy adds another copy of every
		// row.
		return LoadData("TBL", "SeasonHomerunTournament");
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
		// Columns: roundNumber, outCount.
		while (reader.ReadLine(out buf))
		{
			SeasonHomerunTournament data = new SeasonHomerunTournament();
			data.roundNumber = int.Parse(buf[0]);
			data.outCount = int.Parse(buf[1]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static List<SeasonHomerunTournament> GetDataList()
	{
		// Returns the live list, not a copy, so callers see later clears and loads.
		return Inst.lst;
	}
}
