/// <summary>
/// Declares the table as an UnreadTable of itself and nothing more.
/// </summary>
public class SeasonAwardPointFielderTBL : UnreadTable<SeasonAwardPointFielderTBL>
{
}
