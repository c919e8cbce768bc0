using System.Collections.Generic;

/// <summary>
/// Versus grades by mode, read from the "MyClubVersusGradePoint" table file.
/// </summary>
public class MyClubVersusGradePointTBL : Singleton<MyClubVersusGradePointTBL>, ITable
{
	private List<MyClubVersusGradePointData> lst = new List<MyClubVersusGradePointData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubVersusGradePoint");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: TID, type, grade, minPoint, maxPoint, stringID, name, icon, then the searched
		// grade of each matchmaking step to the end of the row.
		while (reader.ReadLine(out buf))
		{
			MyClubVersusGradePointData data = new MyClubVersusGradePointData();
			int i = 0;
			data.TID = int.Parse(buf[i++]);
			data.type = int.Parse(buf[i++]);
			data.grade = int.Parse(buf[i++]);
			data.minPoint = int.Parse(buf[i++]);
			data.maxPoint = int.Parse(buf[i++]);
			data.stringID = int.Parse(buf[i++]);
			data.name = buf[i++];
			data.icon = buf[i++];
			data.searchSectionTID = new int[buf.Length - i];
			for (int n = 0; i < buf.Length; ++n)
				data.searchSectionTID[n] = int.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubVersusGradePointData GetData(int TID)
	{
		return Inst.lst.Find(item => item.TID == TID);
	}

	public static MyClubVersusGradePointData GetData(int type, int grade)
	{
		return Inst.lst.Find(item => item.type == type && item.grade == grade);
	}

	public static MyClubVersusGradePointData GetDataByGradeKind(int type, int grade)
	{
		return GetData(type, grade);
	}

	public static int GetGradeTIDByGradeKind(int type, int grade)
	{
		MyClubVersusGradePointData data = GetData(type, grade);
		return (null == data) ? 0 : data.TID;
	}

	/// <summary>
	/// The grade of the mode whose point range holds the points.
	/// </summary>
	public static MyClubVersusGradePointData GetDataByPoint(int type, int point)
	{
		return Inst.lst.Find(item => item.type == type && item.minPoint <= point && point <= item.maxPoint);
	}
}
