namespace Today
{
	public class TeamInfo
	{
	}
}
