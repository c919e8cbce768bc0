using System.Collections.Generic;

/// <summary>
/// Every team of every season, read from the "TeamList" table file.
/// Columns: teamTID, teamGroupTID, year, stringID, teamGround, teamUniform, foundationYear, championshipCount.
/// </summary>
public class TeamListTBL : Singleton<TeamListTBL>, ITable
{
	private List<TeamListData> lst = new List<TeamListData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TeamList", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TeamListData data = new TeamListData();
			int i = 0;
			data.teamTID = int.Parse(elements[i++]);
			data.teamGroupTID = int.Parse(elements[i++]);
			data.year = int.Parse(elements[i++]);
			data.stringID = int.Parse(elements[i++]);
			data.teamGround = int.Parse(elements[i++]);
			data.teamUniform = int.Parse(elements[i++]);
			data.foundationYear = int.Parse(elements[i++]);
			data.championshipCount = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TeamListData GetData(int teamTID)
	{
		return Inst.lst.Find(a => a.teamTID == teamTID);
	}

	/// <summary>
	/// The latest team of a group.
	/// </summary>
	public static TeamListData GetDataByTeamGroupTID(int teamGroupTID)
	{
		return Inst.lst.FindLast(a => a.teamGroupTID == teamGroupTID);
	}

	public static List<TeamListData> GetDataByYear(int year)
	{
		return Inst.lst.FindAll(a => a.year == year);
	}
}
