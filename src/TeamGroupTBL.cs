using System.Collections.Generic;

/// <summary>
/// Team groups (a franchise over the years) and their division, read from the "TeamGroup" table file.
/// Columns: TID, teamDivision.
/// </summary>
public class TeamGroupTBL : Singleton<TeamGroupTBL>, ITable
{
	private List<TeamGroupData> lst = new List<TeamGroupData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TeamGroup", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TeamGroupData data = new TeamGroupData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.teamDivision = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TeamGroupData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
