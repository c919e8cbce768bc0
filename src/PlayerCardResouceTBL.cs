using System.Collections.Generic;

/// <summary>
/// Card frame art of each card kind, read from the "PlayerCardResouce" table file.
/// Columns: tID, cardKindIcon.
/// </summary>
public class PlayerCardResouceTBL : Singleton<PlayerCardResouceTBL>, ITable
{
	private List<PlayerCardResouceData> lst = new List<PlayerCardResouceData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerCardResouce", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerCardResouceData data = new PlayerCardResouceData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.cardKindIcon = elements[i++];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerCardResouceData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}
}
