using System.Collections.Generic;

/// <summary>
/// The times of day quick match offers (a row's tID is its timeTID), read from the "QuickMatchTimeOption" table file.
/// Columns: tID, timeTID.
/// </summary>
public class QuickMatchTimeOptionTBL : Singleton<QuickMatchTimeOptionTBL>, ITable
{
	private List<QuickMatchTimeOptionData> lst = new List<QuickMatchTimeOptionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchTimeOption", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchTimeOptionData data = new QuickMatchTimeOptionData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.timeTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static QuickMatchTimeOptionData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}

	public static QuickMatchTimeOptionData GetDataByTimeTID(int timeTID)
	{
		return Inst.lst.Find(a => a.timeTID == timeTID);
	}

	/// <summary>
	/// Every row, in table order (the choices the match setting popup cycles through).
	/// </summary>
	public static List<QuickMatchTimeOptionData> GetDataList()
	{
		return Inst.lst;
	}
}
