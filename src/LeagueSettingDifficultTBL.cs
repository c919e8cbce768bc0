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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			LeagueSettingDifficultData data = new LeagueSettingDifficultData();
			int num = 0;
			data.difficult = int.Parse(array[num++]);
			data.nameStringID = int.Parse(array[num++]);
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
