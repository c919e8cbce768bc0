/// <summary>
/// Adds no members; all its behavior comes from its UnreadTable base, keyed by itself.
/// </summary>
public class QuickMatchScheduleTBL : UnreadTable<QuickMatchScheduleTBL>
{
}
