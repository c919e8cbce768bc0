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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			StadiumData data = new StadiumData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.abbrStringTID = int.Parse(array[num++]);
			data.icon = array[num++];
			data.isUsed = 0 < int.Parse(array[num++]);
			data.info.name = array[num++];
			data.info.regionName = array[num++];
			data.info.penceL = int.Parse(array[num++]);
			data.info.penceC = int.Parse(array[num++]);
			data.info.seatCount = int.Parse(array[num++]);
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
