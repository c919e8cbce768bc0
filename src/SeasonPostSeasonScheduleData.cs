/// <summary>
/// One game of a postseason series and the wins it takes.
/// </summary>
public class SeasonPostSeasonScheduleData
{
	public int seriesType;
	public int roundNumber;
	public int winCount;
}
