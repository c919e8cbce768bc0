namespace Today
{
	/// <summary>
	/// Where a real match of the day is: not started, being played, or over.
	/// </summary>
	public enum MatchProgressStatus
	{
		Ready = 0,
		Playing,
		End,
	}
}
