/*
 * Initialize reads every row of the CommonMessage file into a list, Destroy empties it, and
 * GetData looks a row up by TID.
 */
using System.Collections.Generic;

/// <summary>
/// Game notification texts, by GameNotiType, read from the "CommonMessage" table file.
/// Columns: TID, titleStringTID, descStringTID, moveSceneTID.
/// </summary>
public class CommonMessageTBL : Singleton<CommonMessageTBL>, ITable
{
	private List<CommonMessageData> lst = new List<CommonMessageData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "CommonMessage", false))
			return false;

		string[] elements;
		// Every row must hold four whole numbers, or int.Parse throws and loading stops partway.
		while (tableReader.ReadLine(out elements))
		{
			CommonMessageData data = new CommonMessageData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.titleStringTID = int.Parse(elements[i++]);
			data.descStringTID = int.Parse(elements[i++]);
			data.moveSceneTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static CommonMessageData GetData(int TID)
	{
		// Returns the first row with that TID, or null when none has it.
		return Inst.lst.Find(a => a.TID == TID);
	}
}
