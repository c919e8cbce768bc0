namespace LeagueSeason
{
	public class PostSeasonSchedule
	{
	}
}
