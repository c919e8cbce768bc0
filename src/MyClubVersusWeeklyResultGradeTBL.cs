/*
 * Loads the weekly versus reward rows into one list when Initialize runs, and answers lookups by
 * type, or by type and grade, through the Inst singleton. Each line is read by position: four
 * ints, then ItemCount item pairs. A row with fewer than ten columns fails on its index, and bad
 * text fails in int.Parse. Destroy empties the list, so lookups find nothing until the next
 * Initialize.
 */
using System.Collections.Generic;

/// <summary>
/// Weekly rewards by versus mode and grade, read from the "MyClubVersusWeeklyResultGrade" table file.
/// </summary>
public class MyClubVersusWeeklyResultGradeTBL : Singleton<MyClubVersusWeeklyResultGradeTBL>, ITable
{
	/// <summary>
	/// Number of item slots in each row. Each slot takes two columns, so a row has 4 + 2 × 3 = 10
	/// columns.
	/// </summary>
	public const int ItemCount = 3;

	private List<MyClubVersusWeeklyResultGradeData> lst = new List<MyClubVersusWeeklyResultGradeData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubVersusWeeklyResultGrade");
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
		// Columns: type, grade, moneyType, moneyValue, then ItemCount pairs of itemTID, itemCount.
		while (reader.ReadLine(out buf))
		{
			MyClubVersusWeeklyResultGradeData data = new MyClubVersusWeeklyResultGradeData();
			int i = 0;
			data.type = int.Parse(buf[i++]);
			data.grade = int.Parse(buf[i++]);
			data.moneyType = int.Parse(buf[i++]);
			data.moneyValue = int.Parse(buf[i++]);
			data.items = new ItemUnitEx[ItemCount];
			for (int n = 0; n < ItemCount; ++n)
			{
				int itemTID = int.Parse(buf[i++]);
				data.items[n] = new ItemUnitEx(itemTID, int.Parse(buf[i++]));
			}
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubVersusWeeklyResultGradeData GetData(int type, int grade)
	{
		// Scans the whole list and returns the first match, or null when none exists. If two rows
		// share a type and grade, the later one can never be found here.
		return Inst.lst.Find(item => item.type == type && item.grade == grade);
	}

	public static List<MyClubVersusWeeklyResultGradeData> GetDatas(int type)
	{
		return Inst.lst.FindAll(item => item.type == type);
	}
}
