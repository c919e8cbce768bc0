using System.Collections.Generic;

/// <summary>
/// League divisions, read from the "TeamDivision" table file.
/// Columns: TID, nameStringID, teamTID (the team standing for the division).
/// </summary>
public class TeamDivisionTBL : Singleton<TeamDivisionTBL>, ITable
{
	private List<TeamDivisionData> lst = new List<TeamDivisionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TeamDivision", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TeamDivisionData data = new TeamDivisionData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.nameStringID = int.Parse(elements[i++]);
			data.teamTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TeamDivisionData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
