namespace Today
{
	public class TeamDetailInfo
	{
	}
}
