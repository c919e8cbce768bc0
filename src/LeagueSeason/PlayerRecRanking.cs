namespace LeagueSeason
{
	public class PlayerRecRanking
	{
	}
}
