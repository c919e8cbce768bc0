/// <summary>
/// The streaks a season keeps per player.
/// </summary>
public enum StreakRecordType
{
	Hit = 0,
	OnBase,
	Win,
	Max
}
