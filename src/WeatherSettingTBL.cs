using System.Collections.Generic;

/// <summary>
/// Match weathers, read from the "WeatherSetting" table file.
/// Columns: TID, weatherType, nameTID, prob, temp_Min, temp_Max, weatherActive, weatherIcon.
/// </summary>
public class WeatherSettingTBL : Singleton<WeatherSettingTBL>, ITable
{
	private List<WeatherSettingData> lst = new List<WeatherSettingData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "WeatherSetting", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			WeatherSettingData data = new WeatherSettingData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.weatherType = (WeatherType)int.Parse(array[num++]);
			data.nameTID = int.Parse(array[num++]);
			data.prob = int.Parse(array[num++]);
			data.temp_Min = int.Parse(array[num++]);
			data.temp_Max = int.Parse(array[num++]);
			data.weatherActive = 0 < int.Parse(array[num++]);
			data.weatherIcon = array[num++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static WeatherSettingData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
