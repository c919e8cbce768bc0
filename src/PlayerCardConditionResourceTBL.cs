/*
 * Reads the condition resource table into a list when Initialize runs. Each line gives an int tID
 * and a string rescID, and a bad tID makes int.Parse throw. GetData scans the list and returns the
 * first row with the tID, or null. Destroy empties the list, so lookups fail until the table is
 * read again.
 */
using System.Collections.Generic;

/// <summary>
/// Condition icons, by ConditionState, read from the "PlayerCardConditionResource" table file.
/// Columns: tID, rescID.
/// </summary>
public class PlayerCardConditionResourceTBL : Singleton<PlayerCardConditionResourceTBL>, ITable
{
	private List<PlayerCardConditionResourceData> lst = new List<PlayerCardConditionResourceData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerCardConditionResource", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerCardConditionResourceData data = new PlayerCardConditionResourceData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.rescID = elements[i++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerCardConditionResourceData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}
}
