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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			MissionGrowData data = new MissionGrowData();
			int num = 0;
			data.tID = int.Parse(array[num++]);
			data.seasonTID = int.Parse(array[num++]);
			data.orderBy = int.Parse(array[num++]);
			data.count = int.Parse(array[num++]);
			data.titleID = int.Parse(array[num++]);
			data.descID = int.Parse(array[num++]);
			data.rewardTID = int.Parse(array[num++]);
			data.sceneType = int.Parse(array[num++]);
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
