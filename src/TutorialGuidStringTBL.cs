using System.Collections.Generic;

/// <summary>
/// The guide lines shown at each tutorial step, read from the "TutorialGuidString" table file.
/// Columns: TID, strings (string IDs split by '|').
/// </summary>
public class TutorialGuidStringTBL : Singleton<TutorialGuidStringTBL>, ITable
{
	private List<TutorialGuidStringData> lst = new List<TutorialGuidStringData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TutorialGuidString", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TutorialGuidStringData data = new TutorialGuidStringData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.strings = System.Array.ConvertAll(array[num++].Split('|'), int.Parse);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TutorialGuidStringData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
