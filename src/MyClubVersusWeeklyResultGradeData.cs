/// <summary>
/// The weekly reward of a versus grade.
/// </summary>
public class MyClubVersusWeeklyResultGradeData
{
	public int type;
	public int grade;
	public int moneyType;
	public int moneyValue;
	public ItemUnitEx[] items;

	public ItemUnit item { get { return (null == items || 0 == items.Length) ? null : items[0]; } }
}
