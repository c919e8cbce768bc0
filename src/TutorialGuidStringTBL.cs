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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TutorialGuidStringData data = new TutorialGuidStringData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.strings = System.Array.ConvertAll(elements[i++].Split('|'), int.Parse);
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
