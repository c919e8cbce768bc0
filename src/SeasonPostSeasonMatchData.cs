/// <summary>
/// One pairing of a postseason case: which standing meets which.
/// </summary>
public class SeasonPostSeasonMatchData
{
	public int seriesCase;
	public int seriesType;
	public int awayRank;
	public int homeRank;
}
