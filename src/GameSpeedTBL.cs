using System.Collections.Generic;

/// <summary>
/// Match speeds, read from the "GameSpeed" table file: one value a row, in GameSpeedType order.
/// </summary>
public class GameSpeedTBL : Singleton<GameSpeedTBL>, ITable
{
	private List<float> data = new List<float>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "GameSpeed", false))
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
	public static float GetData(GameSpeedType type)
	{
		return (int)type < Inst.data.Count ? Inst.data[(int)type] : 0f;
	}
}
