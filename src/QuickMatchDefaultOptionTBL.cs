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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			QuickMatchDefaultOptionData data = new QuickMatchDefaultOptionData();
			int num = 0;
			data.mode = (QuickMatch.Mode)int.Parse(array[num++]);
			data.playTypeOptionTID = int.Parse(array[num++]);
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
