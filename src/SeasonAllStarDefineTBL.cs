/// <summary>
/// Declares the table as an UnreadTable of itself, adding nothing.
/// </summary>
public class SeasonAllStarDefineTBL : UnreadTable<SeasonAllStarDefineTBL>
{
}
