/// <summary>
/// Declares the table as an UnreadTable of itself and adds no fields.
/// </summary>
public class SeasonHomerunDefineTBL : UnreadTable<SeasonHomerunDefineTBL>
{
}
