/// <summary>
/// The leagues a season's standings are kept for.
/// </summary>
public enum LeagueTypes
{
	KBO = 0,
}
