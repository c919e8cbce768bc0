namespace Card
{
	/// <summary>
	/// The game situation a skill is active in (skill condition 3), following DayOrNight's values.
	/// </summary>
	public enum ActivityByTeam
	{
		Night = DayOrNight.Night,
		Away,
		Home,
		Left,
		Right,
		Low,
		High,
		RunnerOn,
		Empty_Base,
		Start,
		BackToBack,
		BackToBack_Losing,
		Relief_Team,
	}
}
