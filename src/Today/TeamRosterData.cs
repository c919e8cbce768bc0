namespace Today
{
	public class TeamRosterData
	{
	}
}
