/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIDefenseChangeConstTBL&gt; supplies
/// everything.
/// </summary>
public class AIDefenseChangeConstTBL : UnreadTable<AIDefenseChangeConstTBL>
{
}
