/// <summary>
/// The weekly reward of a range of versus ranks.
/// </summary>
public class MyClubVersusWeeklyResultRankData
{
	public int type;
	public int rankType;
	public int minRank;
	public int maxRank;
	public int moneyType;
	public int moneyValue;
	public ItemUnitEx[] items;

	public ItemUnit item { get { return (null == items || 0 == items.Length) ? null : items[0]; } }
}
