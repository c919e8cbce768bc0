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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchTeamLineupData data = new QuickMatchTeamLineupData();
			int i = 0;
			data.teamTID = int.Parse(elements[i++]);
			data.cardTID = int.Parse(elements[i++]);
			data.slotIndex = int.Parse(elements[i++]);
			data.position = (PlayerPosition)int.Parse(elements[i++]);
			data.batterIndex = int.Parse(elements[i++]);
			data.pitcherIndex = int.Parse(elements[i++]);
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
