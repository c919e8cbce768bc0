/*
 * Loads the WeatherSetting table into a list held by the singleton and answers lookups by TID with
 * a linear search of that list. Initialize must run before GetData has anything to find, and
 * Destroy empties the list.
 */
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

		string[] elements;
		// Rows are appended, so a second Initialize without Destroy doubles them, and GetData
		// keeps returning the first match. A short row or a non-numeric cell throws and stops
		// loading.
		while (tableReader.ReadLine(out elements))
		{
			WeatherSettingData data = new WeatherSettingData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			// The integer is cast to WeatherType without a range check, so any number is accepted.
			data.weatherType = (WeatherType)int.Parse(elements[i++]);
			data.nameTID = int.Parse(elements[i++]);
			data.prob = int.Parse(elements[i++]);
			data.temp_Min = int.Parse(elements[i++]);
			data.temp_Max = int.Parse(elements[i++]);
			// Any positive value means active; 0 or a negative value means inactive.
			data.weatherActive = 0 < int.Parse(elements[i++]);
			data.weatherIcon = elements[i++];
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
