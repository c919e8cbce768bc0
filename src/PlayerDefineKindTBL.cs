/*
 * Loads the kind rows, each an int tID and a name string, into a list when Initialize runs; a bad
 * tID makes int.Parse throw. GetData scans the list linearly and returns the first row with the
 * tID, or null. Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// Card kinds (grades), read from the "PlayerDefineKind" table file.
/// Columns: tID, name.
/// </summary>
public class PlayerDefineKindTBL : Singleton<PlayerDefineKindTBL>, ITable
{
	private List<PlayerDefineKindData> lst = new List<PlayerDefineKindData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefineKind", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerDefineKindData data = new PlayerDefineKindData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.name = elements[i++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerDefineKindData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}
}
