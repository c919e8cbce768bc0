/*
 * Loads each team group's lobby resource name into a list and answers lookups by team group with a
 * linear search.
 */
using System.Collections.Generic;

/// <summary>
/// Club team art by team group, read from the "MyClubTeamResource" table file.
/// </summary>
public class MyClubTeamResourceTBL : Singleton<MyClubTeamResourceTBL>, ITable
{
	private List<MyClubTeamResourceData> lst = new List<MyClubTeamResourceData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTeamResource");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: teamGroupTID, lobbyRescName.
		while (reader.ReadLine(out buf))
		{
			MyClubTeamResourceData data = new MyClubTeamResourceData();
			data.teamGroupTID = int.Parse(buf[0]);
			// The name is kept as raw text, without any check.
			data.lobbyRescName = buf[1];
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubTeamResourceData GetData(int teamGroupTID)
	{
		// Returns the first matching row or null, so with a repeated group the earlier row wins.
		return Inst.lst.Find(item => item.teamGroupTID == teamGroupTID);
	}
}
