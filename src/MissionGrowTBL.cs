using System.Collections.Generic;

/// <summary>
/// Growth missions, each in a season at an order, read from the "MissionGrow" table file.
/// Columns: tID, seasonTID, orderBy, count, titleID, descID, rewardTID, sceneType.
/// </summary>
public class MissionGrowTBL : Singleton<MissionGrowTBL>, ITable
{
	private List<MissionGrowData> lst = new List<MissionGrowData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "MissionGrow", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			MissionGrowData data = new MissionGrowData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.seasonTID = int.Parse(elements[i++]);
			data.orderBy = int.Parse(elements[i++]);
			data.count = int.Parse(elements[i++]);
			data.titleID = int.Parse(elements[i++]);
			data.descID = int.Parse(elements[i++]);
			data.rewardTID = int.Parse(elements[i++]);
			data.sceneType = int.Parse(elements[i++]);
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
	/// The missions of one season.
	/// </summary>
	public static List<MissionGrowData> GetList(int seasonTID)
	{
		return Inst.lst.FindAll(a => a.seasonTID == seasonTID);
	}
}
