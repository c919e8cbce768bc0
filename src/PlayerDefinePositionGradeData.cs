/// <summary>
/// One row of the PlayerDefinePositionGrade table.
/// </summary>
public class PlayerDefinePositionGradeData
{
	public int tID;
	public string gradeName;
	public int gradeColorID;
	public int batterMainColorID;
	public int batterOtherColorID;
	public int pitcherMainColorID;
	public int pitcherOtherColorID;
}
