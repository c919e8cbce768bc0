/*
 * Loads the growth-mission seasons into a list and serves them by position or by tID through the
 * singleton instance.
 */
using System.Collections.Generic;

/// <summary>
/// Growth mission seasons, in season order, read from the "MissionGrowGroup" table file.
/// Columns: tID, titleID, descID.
/// </summary>
public class MissionGrowGroupTBL : Singleton<MissionGrowGroupTBL>, ITable
{
	private List<MissionGrowGroupData> lst = new List<MissionGrowGroupData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		// A missing table returns false and leaves the list as it was.
		if (!tableReader.Open("TBL", "MissionGrowGroup", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			MissionGrowGroupData data = new MissionGrowGroupData();
			int i = 0;
			// Each line must hold three integer columns; int.Parse throws on a malformed value.
			data.tID = int.Parse(elements[i++]);
			data.titleID = int.Parse(elements[i++]);
			data.descID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static int maxSeasonCount { get { return Inst.lst.Count; } }

	public static List<MissionGrowGroupData> GetList()
	{
		return Inst.lst;
	}

	public static MissionGrowGroupData GetDataByIndex(int index)
	{
		// An out-of-range index gives null rather than throwing.
		return (0 <= index && index < Inst.lst.Count) ? Inst.lst[index] : null;
	}

	public static MissionGrowGroupData GetDataByTID(int tID)
	{
		// Returns the first row with the tID, or null.
		return Inst.lst.Find(a => a.tID == tID);
	}
}
