using System.Collections.Generic;

/// <summary>
/// Achievement categories, read from the "AchievementCategory" table file.
/// Columns: TID, parentTID, titleID, priority.
/// </summary>
public class AchievementCategoryTBL : Singleton<AchievementCategoryTBL>, ITable
{
	private Dictionary<int, AchievementCategoryTBLData> dicData = new Dictionary<int, AchievementCategoryTBLData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "AchievementCategory", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			AchievementCategoryTBLData data = new AchievementCategoryTBLData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.parentTID = int.Parse(array[num++]);
			data.titleID = int.Parse(array[num++]);
			data.priority = int.Parse(array[num++]);
			dicData.Add(data.TID, data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	public static AchievementCategoryTBLData GetData(int TID)
	{
		AchievementCategoryTBLData data;
		Inst.dicData.TryGetValue(TID, out data);
		return data;
	}

	/// <summary>
	/// The parent row of a sub category, or null when either is missing.
	/// </summary>
	public static AchievementCategoryTBLData GetParentData(int subCategoryTID)
	{
		AchievementCategoryTBLData sub = GetData(subCategoryTID);
		return null == sub ? null : GetData(sub.parentTID);
	}
}
