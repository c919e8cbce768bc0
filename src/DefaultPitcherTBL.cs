using System.Collections.Generic;

/// <summary>
/// Pitcher rules, read from the "DefaultPitcher" table file: one value a row, in DefaultPitcherData order.
/// </summary>
public class DefaultPitcherTBL : Singleton<DefaultPitcherTBL>, ITable
{
	private List<float> data = new List<float>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "DefaultPitcher", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
			data.Add(float.Parse(array[0]));
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		data.Clear();
	}

	/// <summary>
	/// 0 for a value the file does not hold.
	/// </summary>
	public static float GetData(DefaultPitcherData type)
	{
		return (int)type < Inst.data.Count ? Inst.data[(int)type] : 0f;
	}
}
