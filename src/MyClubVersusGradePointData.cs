/// <summary>
/// 대결 등급: a grade of a versus mode and the win points it spans.
/// </summary>
public class MyClubVersusGradePointData
{
	public int TID;
	public int type;
	public int grade;
	public int minPoint;
	public int maxPoint;
	public int stringID;
	public string name;
	public string icon;
	/// <summary>
	/// For each matchmaking step, the grade searched.
	/// </summary>
	public int[] searchSectionTID;

	public int kind { get { return grade; } }
}
