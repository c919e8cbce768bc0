namespace User
{
	/// <summary>
	/// An account's record in one mode, as the dashboard keeps it.
	/// </summary>
	public class Record
	{
	}
}
