/*
 * Loads the TimeSetting table into a list held by the singleton, then answers lookups by TID with
 * a linear search of that list. Initialize must run before GetData has anything to find, and
 * Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// Match times of day, read from the "TimeSetting" table file.
/// Columns: TID, nameTID.
/// </summary>
public class TimeSettingTBL : Singleton<TimeSettingTBL>, ITable
{
	private List<TimeSettingData> lst = new List<TimeSettingData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TimeSetting", false))
			return false;

		string[] elements;
		// Every row needs two integer columns; a short row or a non-numeric cell throws, which
		// stops loading part way.
		while (tableReader.ReadLine(out elements))
		{
			TimeSettingData data = new TimeSettingData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.nameTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TimeSettingData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
