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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TeamResourceData data = new TeamResourceData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.emblem_64 = elements[i++];
			data.emblem_340 = elements[i++];
			data.emblem_410 = elements[i++];
			data.emblem_430 = elements[i++];
			data.emblem_700 = elements[i++];
			data.emblemBG_410 = elements[i++];
			data.userInfoBG = elements[i++];
			data.userInfoClubBG = elements[i++];
			data.lobbyRescName = elements[i++];
			data.createBG = elements[i++];
			data.mainBatterImage = elements[i++];
			data.mainPitcherImage = elements[i++];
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
