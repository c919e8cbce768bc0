/// <summary>
/// Part of the club's league season a local game record belongs to.
/// </summary>
public enum MyClubLeagueType
{
	PennantRace,
}
