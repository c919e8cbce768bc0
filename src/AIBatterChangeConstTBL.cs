/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIBatterChangeConstTBL&gt; supplies
/// everything.
/// </summary>
public class AIBatterChangeConstTBL : UnreadTable<AIBatterChangeConstTBL>
{
}
