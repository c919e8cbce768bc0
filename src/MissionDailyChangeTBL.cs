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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			Mission.DailyChanageData data = new Mission.DailyChanageData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.order = int.Parse(elements[i++]);
			data.itemType = int.Parse(elements[i++]);
			data.itemCount = int.Parse(elements[i++]);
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
