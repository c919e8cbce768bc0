namespace LeagueSeason
{
	public class MatchSchedule
	{
	}
}
