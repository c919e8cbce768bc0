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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			PlayerCardConditionResourceData data = new PlayerCardConditionResourceData();
			int num = 0;
			data.tID = int.Parse(array[num++]);
			data.rescID = array[num++];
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
