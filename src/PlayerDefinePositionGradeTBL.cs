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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerDefinePositionGradeData data = new PlayerDefinePositionGradeData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.gradeName = elements[i++];
			data.gradeColorID = int.Parse(elements[i++]);
			data.batterMainColorID = int.Parse(elements[i++]);
			data.batterOtherColorID = int.Parse(elements[i++]);
			data.pitcherMainColorID = int.Parse(elements[i++]);
			data.pitcherOtherColorID = int.Parse(elements[i++]);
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
