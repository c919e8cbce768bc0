/// <summary>
/// Adds no members of its own; UnreadTable, closed over this type, supplies everything.
/// </summary>
public class DefaultDefenderTBL : UnreadTable<DefaultDefenderTBL>
{
}
