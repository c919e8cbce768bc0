/// <summary>
/// An empty body: every member is inherited from UnreadTable over this type.
/// </summary>
public class LeagueFarmPlayerTBL : UnreadTable<LeagueFarmPlayerTBL>
{
}
