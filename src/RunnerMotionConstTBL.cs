using System.Collections.Generic;

/// <summary>
/// Runner and batter motion timings, read from the "RunnerMotionConst" table file: one value a row, in RunnerMotionConstType order.
/// </summary>
public class RunnerMotionConstTBL : Singleton<RunnerMotionConstTBL>, ITable
{
	private List<float> data = new List<float>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "RunnerMotionConst", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
			data.Add(float.Parse(array[0], System.Globalization.CultureInfo.InvariantCulture));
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
	public static float GetData(RunnerMotionConstType type)
	{
		return (int)type < Inst.data.Count ? Inst.data[(int)type] : 0f;
	}
}
