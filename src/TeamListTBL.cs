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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TeamListData data = new TeamListData();
			int num = 0;
			data.teamTID = int.Parse(array[num++]);
			data.teamGroupTID = int.Parse(array[num++]);
			data.year = int.Parse(array[num++]);
			data.stringID = int.Parse(array[num++]);
			data.teamGround = int.Parse(array[num++]);
			data.teamUniform = int.Parse(array[num++]);
			data.foundationYear = int.Parse(array[num++]);
			data.championshipCount = int.Parse(array[num++]);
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
