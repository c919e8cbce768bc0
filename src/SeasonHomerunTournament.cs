/// <summary>
/// One round of the season's home run derby.
/// </summary>
public class SeasonHomerunTournament
{
	public int roundNumber;
	public int outCount;
}
