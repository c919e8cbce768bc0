/// <summary>
/// Adds no members; its behaviour all comes from UnreadTable, closed over this class.
/// </summary>
public class CommentatorListTBL : UnreadTable<CommentatorListTBL>
{
}
