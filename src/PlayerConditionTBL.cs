using System.Collections.Generic;

/// <summary>
/// Weekly condition patterns of the cards, read from the "PlayerCondition" table file.
/// Columns: tID, then the ConditionState of Sunday to Saturday.
/// </summary>
public class PlayerConditionTBL : Singleton<PlayerConditionTBL>, ITable
{
	private Dictionary<int, PlayerConditionData> dicData = new Dictionary<int, PlayerConditionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerCondition", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerConditionData data = new PlayerConditionData();
			int column = 0;
			data.tID = int.Parse(elements[column++]);
			for (int i = 0; i < data.dayStates.Length; ++i)
				data.dayStates[i] = (ConditionState)int.Parse(elements[column++]);
			dicData.Add(data.tID, data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	public static PlayerConditionData GetData(int tID)
	{
		PlayerConditionData data;
		Inst.dicData.TryGetValue(tID, out data);
		return data;
	}
}
