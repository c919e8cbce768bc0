/// <summary>
/// The in-game scenes played for an event of the match.
/// </summary>
public enum IngameDirectionType
{
	None = 0,
	HomeRun,
	Score,
	StrikeOut,
	DoublePlay,
	ChangeInning,
	GameEnd,
}
