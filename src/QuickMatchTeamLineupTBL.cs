using System.Collections.Generic;

/// <summary>
/// The lineups of the preset teams: one card a row, grouped by team, read from the "QuickMatchTeamLineup" table file.
/// Columns: teamTID, cardTID, slotIndex, position, batterIndex, pitcherIndex.
/// </summary>
public class QuickMatchTeamLineupTBL : Singleton<QuickMatchTeamLineupTBL>, ITable
{
	private List<QuickMatchTeamLineupData> lst = new List<QuickMatchTeamLineupData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchTeamLineup", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			QuickMatchTeamLineupData data = new QuickMatchTeamLineupData();
			int num = 0;
			data.teamTID = int.Parse(array[num++]);
			data.cardTID = int.Parse(array[num++]);
			data.slotIndex = int.Parse(array[num++]);
			data.position = (PlayerPosition)int.Parse(array[num++]);
			data.batterIndex = int.Parse(array[num++]);
			data.pitcherIndex = int.Parse(array[num++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	/// <summary>
	/// The cards of one team's lineup, in file order; empty for an unknown team.
	/// </summary>
	public static List<QuickMatchTeamLineupData> GetData(int teamTID)
	{
		return Inst.lst.FindAll(a => a.teamTID == teamTID);
	}
}
