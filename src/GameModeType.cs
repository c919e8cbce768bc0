/// <summary>
/// Game mode a local game record belongs to.
/// </summary>
public enum GameModeType
{
	MyClubLeagure,
}
