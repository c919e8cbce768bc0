namespace Challenge
{
	/// <summary>
	/// When a weekly content closes.
	/// </summary>
	public class ExpireTimer : global::ExpireTimer
	{
	}
}
