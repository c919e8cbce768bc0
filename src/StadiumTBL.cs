using System.Collections.Generic;

/// <summary>
/// Stadiums, read from the "Stadium" table file.
/// Columns: TID, abbrStringTID, icon, isUsed, name, regionName, penceL, penceC, seatCount.
/// </summary>
public class StadiumTBL : Singleton<StadiumTBL>, ITable
{
	private List<StadiumData> lst = new List<StadiumData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "Stadium", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			StadiumData data = new StadiumData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.abbrStringTID = int.Parse(elements[i++]);
			data.icon = elements[i++];
			data.isUsed = 0 < int.Parse(elements[i++]);
			data.info.name = elements[i++];
			data.info.regionName = elements[i++];
			data.info.penceL = int.Parse(elements[i++]);
			data.info.penceC = int.Parse(elements[i++]);
			data.info.seatCount = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static StadiumData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}

	/// <summary>
	/// The first stadium open for play.
	/// </summary>
	public static StadiumData GetFirstUsedData()
	{
		return Inst.lst.Find(a => a.isUsed);
	}
}
