using System.Collections.Generic;

/// <summary>
/// Defence grades a card has at a position, best last, read from the "PlayerDefinePositionGrade" table file.
/// Columns: tID, gradeName, gradeColorID, batterMainColorID, batterOtherColorID, pitcherMainColorID, pitcherOtherColorID.
/// </summary>
public class PlayerDefinePositionGradeTBL : Singleton<PlayerDefinePositionGradeTBL>, ITable
{
	private List<PlayerDefinePositionGradeData> lst = new List<PlayerDefinePositionGradeData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefinePositionGrade", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			PlayerDefinePositionGradeData data = new PlayerDefinePositionGradeData();
			int num = 0;
			data.tID = int.Parse(array[num++]);
			data.gradeName = array[num++];
			data.gradeColorID = int.Parse(array[num++]);
			data.batterMainColorID = int.Parse(array[num++]);
			data.batterOtherColorID = int.Parse(array[num++]);
			data.pitcherMainColorID = int.Parse(array[num++]);
			data.pitcherOtherColorID = int.Parse(array[num++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerDefinePositionGradeData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}

	/// <summary>
	/// The number of grades; the highest grade's tID equals it.
	/// </summary>
	public static int maxCount { get { return Inst.lst.Count; } }
}
