using System.Collections.Generic;

/// <summary>
/// What each paid reset of the daily missions costs, by its order (1 = first paid reset), read
/// from the "MissionDailyChange" table file. Columns: TID, order, itemType (MoneyType), itemCount.
/// </summary>
public class MissionDailyChangeTBL : Singleton<MissionDailyChangeTBL>, ITable
{
	private List<Mission.DailyChanageData> lst = new List<Mission.DailyChanageData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "MissionDailyChange", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			Mission.DailyChanageData data = new Mission.DailyChanageData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.order = int.Parse(array[num++]);
			data.itemType = int.Parse(array[num++]);
			data.itemCount = int.Parse(array[num++]);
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
	/// The cost of the paid reset of this order; null past the last one.
	/// </summary>
	public static Mission.DailyChanageData GetDataByOrder(int order)
	{
		return Inst.lst.Find(a => a.order == order);
	}
}
