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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TimeSettingData data = new TimeSettingData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.nameTID = int.Parse(array[num++]);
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
