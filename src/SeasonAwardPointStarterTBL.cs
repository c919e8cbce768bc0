/// <summary>
/// Declares the table as an UnreadTable of itself and adds nothing.
/// </summary>
public class SeasonAwardPointStarterTBL : UnreadTable<SeasonAwardPointStarterTBL>
{
}
