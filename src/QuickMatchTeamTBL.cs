using System.Collections.Generic;

/// <summary>
/// The teams quick match offers, read from the "QuickMatchTeam" table file.
/// Columns: tID, teamTID, teamGroupTID, isUse, isStart.
/// </summary>
public class QuickMatchTeamTBL : Singleton<QuickMatchTeamTBL>, ITable
{
	private List<QuickMatchTeamData> lst = new List<QuickMatchTeamData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchTeam", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			QuickMatchTeamData data = new QuickMatchTeamData();
			int num = 0;
			data.tID = int.Parse(array[num++]);
			data.teamTID = int.Parse(array[num++]);
			data.teamGroupTID = int.Parse(array[num++]);
			data.isUse = 0 < int.Parse(array[num++]);
			data.isStart = 0 < int.Parse(array[num++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static List<QuickMatchTeamData> GetDataList()
	{
		return Inst.lst;
	}
}
