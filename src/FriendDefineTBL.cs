using System.Collections.Generic;

/// <summary>
/// Friend rules, read from the "FriendDefine" table file: one value a row, in FriendDefineData
/// order.
/// </summary>
public class FriendDefineTBL : Singleton<FriendDefineTBL>, ITable
{
	private List<int> data = new List<int>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "FriendDefine", false))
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
	public static int GetData(FriendDefineData type)
	{
		return (int)type < Inst.data.Count ? Inst.data[(int)type] : 0;
	}
}
