using System.Collections.Generic;

/// <summary>
/// Daily missions, read from the "MissionDaily" table file.
/// Columns: TID, titleID, detailID, missionType, missionTypeValue, moveSceneNo.
/// </summary>
public class MissionDailyTBL : Singleton<MissionDailyTBL>, ITable
{
	private Dictionary<int, MissionTBLData> dicData = new Dictionary<int, MissionTBLData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "MissionDaily", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			MissionTBLData data = new MissionTBLData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.titleID = int.Parse(array[num++]);
			data.detailID = int.Parse(array[num++]);
			data.missionType = int.Parse(array[num++]);
			data.missionTypeValue = int.Parse(array[num++]);
			data.moveSceneNo = int.Parse(array[num++]);
			dicData[data.TID] = data;
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	/// <summary>
	/// Null for an unknown TID.
	/// </summary>
	public static MissionTBLData GetData(int TID)
	{
		MissionTBLData data;
		Inst.dicData.TryGetValue(TID, out data);
		return data;
	}
}
