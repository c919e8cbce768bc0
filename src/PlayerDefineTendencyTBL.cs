using System.Collections.Generic;

/// <summary>
/// Player tendencies (traits), read from the "PlayerDefineTendency" table file.
/// Columns: TID, name, descTID, isSpecial.
/// </summary>
public class PlayerDefineTendencyTBL : Singleton<PlayerDefineTendencyTBL>, ITable
{
	private List<PlayerDefineTendencyData> lst = new List<PlayerDefineTendencyData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefineTendency", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerDefineTendencyData data = new PlayerDefineTendencyData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.name = elements[i++];
			data.descTID = int.Parse(elements[i++]);
			data.isSpecial = 0 < int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerDefineTendencyData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}

	/// <summary>
	/// Whether any of a card's tendencies is a special one.
	/// </summary>
	public static bool IsTendency(int[] tendency)
	{
		if (null == tendency)
			return false;
		foreach (int TID in tendency)
		{
			PlayerDefineTendencyData data = GetData(TID);
			if (null != data && data.isSpecial)
				return true;
		}
		return false;
	}
}
