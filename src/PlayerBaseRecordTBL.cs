using System.Collections.Generic;

/// <summary>
/// Real-life season records of the cards, read from the "PlayerBaseRecord" table file.
/// Columns: cardTID, then the record values in index order (10 ERA, 12 wins, 13 losses...).
/// </summary>
public class PlayerBaseRecordTBL : Singleton<PlayerBaseRecordTBL>, ITable
{
	private Dictionary<int, PlayerBaseRecordData> dicData = new Dictionary<int, PlayerBaseRecordData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerBaseRecord", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			PlayerBaseRecordData data = new PlayerBaseRecordData();
			data.cardTID = int.Parse(array[0]);
			data.baseRecord = new float[array.Length - 1];
			for (int i = 1; i < array.Length; ++i)
				data.baseRecord[i - 1] = float.Parse(array[i], System.Globalization.CultureInfo.InvariantCulture);
			dicData.Add(data.cardTID, data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	public static PlayerBaseRecordData GetData(int cardTID)
	{
		PlayerBaseRecordData data;
		Inst.dicData.TryGetValue(cardTID, out data);
		return data;
	}
}
