using System.Collections.Generic;

/// <summary>
/// The weathers quick match offers (a row's tID is its weatherTID), read from the "QuickMatchWeatherOption" table file.
/// Columns: tID, weatherTID.
/// </summary>
public class QuickMatchWeatherOptionTBL : Singleton<QuickMatchWeatherOptionTBL>, ITable
{
	private List<QuickMatchWeatherOptionData> lst = new List<QuickMatchWeatherOptionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchWeatherOption", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchWeatherOptionData data = new QuickMatchWeatherOptionData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.weatherTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static QuickMatchWeatherOptionData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}

	public static QuickMatchWeatherOptionData GetDataByWeatherTID(int weatherTID)
	{
		return Inst.lst.Find(a => a.weatherTID == weatherTID);
	}

	/// <summary>
	/// Every row, in table order (the choices the match setting popup cycles through).
	/// </summary>
	public static List<QuickMatchWeatherOptionData> GetDataList()
	{
		return Inst.lst;
	}
}
