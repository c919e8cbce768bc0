/// <summary>
/// Declares the table as an UnreadTable of itself and nothing else.
/// </summary>
public class SeasonGameMvpPointTBL : UnreadTable<SeasonGameMvpPointTBL>
{
}
