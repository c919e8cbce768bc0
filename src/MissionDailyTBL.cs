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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			MissionTBLData data = new MissionTBLData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.titleID = int.Parse(elements[i++]);
			data.detailID = int.Parse(elements[i++]);
			data.missionType = int.Parse(elements[i++]);
			data.missionTypeValue = int.Parse(elements[i++]);
			data.moveSceneNo = int.Parse(elements[i++]);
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
