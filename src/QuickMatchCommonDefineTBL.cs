using System.Collections.Generic;

/// <summary>
/// Quick match rules, read from the "QuickMatchCommonDefine" table file: one value a row, in
/// QuickMatchCommonDefineData order.
/// </summary>
public class QuickMatchCommonDefineTBL : Singleton<QuickMatchCommonDefineTBL>, ITable
{
	private List<int> data = new List<int>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchCommonDefine", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
			data.Add(int.Parse(array[0]));
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		data.Clear();
	}

	/// <summary>
	/// 0 for a rule the file does not hold.
	/// </summary>
	public static int GetData(QuickMatchCommonDefineData type)
	{
		return (int)type < Inst.data.Count ? Inst.data[(int)type] : 0;
	}
}
