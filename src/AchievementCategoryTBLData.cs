/// <summary>
/// One achievement category; a sub category names its parent by parentTID (0 for a root).
/// </summary>
public class AchievementCategoryTBLData
{
	public int TID;
	public int parentTID;
	public int titleID;
	public int priority;
}
