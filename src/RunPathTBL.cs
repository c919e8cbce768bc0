/// <summary>
/// Declares the table as an UnreadTable of itself and adds no members.
/// </summary>
public class RunPathTBL : UnreadTable<RunPathTBL>
{
}
