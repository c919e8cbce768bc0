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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			CommonMessageData data = new CommonMessageData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.titleStringTID = int.Parse(array[num++]);
			data.descStringTID = int.Parse(array[num++]);
			data.moveSceneTID = int.Parse(array[num++]);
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
		return Inst.lst.Find(a => a.TID == TID);
	}
}
