namespace Challenge
{
	public class RankerInfo
	{
	}
}
