namespace Challenge
{
	public class TieBreak
	{
	}
}
