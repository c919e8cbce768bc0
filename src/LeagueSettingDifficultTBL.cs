using System.Collections.Generic;

/// <summary>
/// The difficulty levels a league can start at, read from the "LeagueSettingDifficult" table file.
/// Columns: difficult, nameStringID.
/// </summary>
public class LeagueSettingDifficultTBL : Singleton<LeagueSettingDifficultTBL>, ITable
{
	private List<LeagueSettingDifficultData> lst = new List<LeagueSettingDifficultData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "LeagueSettingDifficult", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			LeagueSettingDifficultData data = new LeagueSettingDifficultData();
			int i = 0;
			data.difficult = int.Parse(elements[i++]);
			data.nameStringID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static List<LeagueSettingDifficultData> GetList()
	{
		return Inst.lst;
	}
}
