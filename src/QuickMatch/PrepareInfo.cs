namespace QuickMatch
{
	public class PrepareInfo
	{
	}
}
