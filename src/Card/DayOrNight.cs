namespace Card
{
	/// <summary>
	/// Day or night game, as a skill's activity condition value; the values go on with
	/// ActivityByTeam.
	/// </summary>
	public enum DayOrNight
	{
		Day = 1,
		Night,
	}
}
