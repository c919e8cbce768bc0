/// <summary>
/// Declares the table as an UnreadTable of itself, empty of members.
/// </summary>
public class SeasonDefineTBL : UnreadTable<SeasonDefineTBL>
{
}
