using System.Collections.Generic;

/// <summary>
/// The event teams quick match offers, read from the "QuickMatchEventTeam" table file; rows are
/// laid out like the QuickMatchTeam table.
/// Columns: tID, teamTID, teamGroupTID, isUse, isStart.
/// </summary>
public class QuickMatchEventTeamTBL : Singleton<QuickMatchEventTeamTBL>, ITable
{
	private List<QuickMatchTeamData> lst = new List<QuickMatchTeamData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchEventTeam", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchTeamData data = new QuickMatchTeamData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.teamTID = int.Parse(elements[i++]);
			data.teamGroupTID = int.Parse(elements[i++]);
			data.isUse = 0 < int.Parse(elements[i++]);
			data.isStart = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static QuickMatchTeamData GetData(int teamTID)
	{
		return Inst.lst.Find(a => a.teamTID == teamTID);
	}

	public static List<QuickMatchTeamData> GetDataList()
	{
		return Inst.lst;
	}
}
