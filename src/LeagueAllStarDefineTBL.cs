/// <summary>
/// Reads only the first line of the LeagueAllStarDefine table into two static TIDs on
/// LeagueAllStarDefine: column 0 becomes aTeamTID, column 1 becomes bTeamTID, and any further
/// columns are ignored.
/// </summary>
public class LeagueAllStarDefineTBL : Singleton<LeagueAllStarDefineTBL>, ITable
{
	public new string ToString()
	{
		return "LeagueAllStarDefineTBL";
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "LeagueAllStarDefine");
	}

	public void Destroy()
	{
	}

	private bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open(path, file, false))
		{
			return false;
		}
		string[] array;
		// An empty table leaves both TIDs unchanged and Initialize still returns true; Destroy
		// does not reset them either.
		if (tableReader.ReadLine(out array))
		{
			for (int i = 0; i < array.Length; i++)
			{
				int num = i;
				if (num != 0)
				{
					if (num == 1)
					{
						LeagueAllStarDefine.bTeamTID = int.Parse(array[i]);
					}
				}
				else
				{
					LeagueAllStarDefine.aTeamTID = int.Parse(array[i]);
				}
			}
		}
		tableReader.Close();
		return true;
	}
}
