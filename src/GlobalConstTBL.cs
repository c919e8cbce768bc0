/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;GlobalConstTBL&gt;.
/// </summary>
public class GlobalConstTBL : UnreadTable<GlobalConstTBL>
{
}
