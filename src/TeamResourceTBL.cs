using System.Collections.Generic;

/// <summary>
/// Art of each team: emblems at each size, backgrounds and lobby images, read from the "TeamResource" table file.
/// Columns: TID, emblem_64, emblem_340, emblem_410, emblem_430, emblem_700, emblemBG_410, userInfoBG, userInfoClubBG, lobbyRescName, createBG, mainBatterImage, mainPitcherImage.
/// </summary>
public class TeamResourceTBL : Singleton<TeamResourceTBL>, ITable
{
	private List<TeamResourceData> lst = new List<TeamResourceData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TeamResource", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TeamResourceData data = new TeamResourceData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.emblem_64 = array[num++];
			data.emblem_340 = array[num++];
			data.emblem_410 = array[num++];
			data.emblem_430 = array[num++];
			data.emblem_700 = array[num++];
			data.emblemBG_410 = array[num++];
			data.userInfoBG = array[num++];
			data.userInfoClubBG = array[num++];
			data.lobbyRescName = array[num++];
			data.createBG = array[num++];
			data.mainBatterImage = array[num++];
			data.mainPitcherImage = array[num++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TeamResourceData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
