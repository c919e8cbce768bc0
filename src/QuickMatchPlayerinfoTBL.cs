/// <summary>
/// Adds no members of its own; all its behaviour comes from UnreadTable, given this class as its
/// type argument.
/// </summary>
public class QuickMatchPlayerinfoTBL : UnreadTable<QuickMatchPlayerinfoTBL>
{
}
