using System.Collections.Generic;

/// <summary>
/// Card classes, read from the "PlayerDefineClass" table file.
/// Columns: tID, name.
/// </summary>
public class PlayerDefineClassTBL : Singleton<PlayerDefineClassTBL>, ITable
{
	private List<PlayerDefineClassData> lst = new List<PlayerDefineClassData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefineClass", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			PlayerDefineClassData data = new PlayerDefineClassData();
			int num = 0;
			data.tID = int.Parse(array[num++]);
			data.name = array[num++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerDefineClassData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}
}
