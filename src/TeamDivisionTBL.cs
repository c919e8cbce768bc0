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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TeamDivisionData data = new TeamDivisionData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.nameStringID = int.Parse(array[num++]);
			data.teamTID = int.Parse(array[num++]);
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
