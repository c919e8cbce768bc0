/// <summary>
/// One game of a season level's pennant race.
/// </summary>
public class SeasonScheduleData
{
	public int level;
	public int roundNumber;
	public int awayTeamIndex;
	public int homeTeamIndex;
}
