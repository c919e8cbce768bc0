using System.Collections.Generic;

/// <summary>
/// The condition pattern of each league card, read from the "LeaguePlayerinfo" table file.
/// Columns: cardTID, conditionTID.
/// </summary>
public class LeaguePlayerinfoTBL : Singleton<LeaguePlayerinfoTBL>, ITable
{
	private List<LeaguePlayerinfoData> lst = new List<LeaguePlayerinfoData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "LeaguePlayerinfo", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			LeaguePlayerinfoData data = new LeaguePlayerinfoData();
			int i = 0;
			data.cardTID = int.Parse(elements[i++]);
			data.conditionTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	/// <summary>
	/// 0 for a card the table does not hold.
	/// </summary>
	public static int GetConditionTID(int cardTID)
	{
		LeaguePlayerinfoData data = Inst.lst.Find(a => a.cardTID == cardTID);
		return null == data ? 0 : data.conditionTID;
	}
}
