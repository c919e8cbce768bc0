using System.Collections.Generic;

/// <summary>
/// The colours of each team group (ContentsColor TIDs), read from the "TeamColor" table file.
/// Columns: teamGroupTID, mainColorTID, subColorTID, symbolColorTID.
/// </summary>
public class TeamColorTBL : Singleton<TeamColorTBL>, ITable
{
	private List<TeamColorData> lst = new List<TeamColorData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TeamColor", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TeamColorData data = new TeamColorData();
			int i = 0;
			data.teamGroupTID = int.Parse(elements[i++]);
			data.mainColorTID = int.Parse(elements[i++]);
			data.subColorTID = int.Parse(elements[i++]);
			data.symbolColorTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TeamColorData GetData(int teamGroupTID)
	{
		return Inst.lst.Find(a => a.teamGroupTID == teamGroupTID);
	}
}
