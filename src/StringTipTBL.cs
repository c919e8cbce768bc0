using System.Collections.Generic;

/// <summary>
/// The loading screen tips, read from the "StringTip" table file.
/// Columns: guideNum, text.
/// </summary>
public class StringTipTBL : Singleton<StringTipTBL>, ITable
{
	private List<StringTipData> lst = new List<StringTipData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "StringTip", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			StringTipData data = new StringTipData();
			data.guideNum = int.Parse(array[0]);
			data.szString = array[1];
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static List<StringTipData> GetList()
	{
		return Inst.lst;
	}
}
