/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIDefenseConstTBL&gt; supplies everything.
/// </summary>
public class AIDefenseConstTBL : UnreadTable<AIDefenseConstTBL>
{
}
