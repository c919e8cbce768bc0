namespace Today
{
	/// <summary>
	/// Where the day's live prediction stands: open for predictions, matches in play, results being
	/// settled, or no matches today.
	/// </summary>
	public enum LiveMatchStatus
	{
		None = 0,
		Predictable,
		MatchProgress,
		Settlement,
		RestDay,
	}
}
