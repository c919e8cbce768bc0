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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			AchievementCategoryTBLData data = new AchievementCategoryTBLData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.parentTID = int.Parse(elements[i++]);
			data.titleID = int.Parse(elements[i++]);
			data.priority = int.Parse(elements[i++]);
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
