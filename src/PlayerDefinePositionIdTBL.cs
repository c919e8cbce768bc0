using System.Collections.Generic;

/// <summary>
/// Match position IDs and whether each is a batting position, read from the "PlayerDefinePositionId" table file.
/// Columns: positionID, isBatter.
/// </summary>
public class PlayerDefinePositionIdTBL : Singleton<PlayerDefinePositionIdTBL>, ITable
{
	private List<PlayerDefinePositionIdData> lst = new List<PlayerDefinePositionIdData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefinePositionId", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerDefinePositionIdData data = new PlayerDefinePositionIdData();
			int i = 0;
			data.positionID = int.Parse(elements[i++]);
			data.isBatter = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static bool IsBatter(int positionID)
	{
		PlayerDefinePositionIdData data = Inst.lst.Find(a => a.positionID == positionID);
		return null != data && data.isBatter;
	}
}
