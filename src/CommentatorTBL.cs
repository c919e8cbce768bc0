/// <summary>
/// Declares no members of its own; UnreadTable, closed over this class, supplies everything.
/// </summary>
public class CommentatorTBL : UnreadTable<CommentatorTBL>
{
}
