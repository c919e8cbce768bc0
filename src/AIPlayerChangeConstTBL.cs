/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIPlayerChangeConstTBL&gt; supplies
/// everything.
/// </summary>
public class AIPlayerChangeConstTBL : UnreadTable<AIPlayerChangeConstTBL>
{
}
