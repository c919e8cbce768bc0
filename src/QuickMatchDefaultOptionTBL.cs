using System.Collections.Generic;

/// <summary>
/// The play type each quick match mode starts with, read from the "QuickMatchDefaultOption" table file.
/// Columns: mode, playTypeOptionTID.
/// </summary>
public class QuickMatchDefaultOptionTBL : Singleton<QuickMatchDefaultOptionTBL>, ITable
{
	private List<QuickMatchDefaultOptionData> lst = new List<QuickMatchDefaultOptionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchDefaultOption", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchDefaultOptionData data = new QuickMatchDefaultOptionData();
			int i = 0;
			data.mode = (QuickMatch.Mode)int.Parse(elements[i++]);
			data.playTypeOptionTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static QuickMatchDefaultOptionData GetData(QuickMatch.Mode mode)
	{
		return Inst.lst.Find(a => a.mode == mode);
	}
}
