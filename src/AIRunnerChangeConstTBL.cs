/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIRunnerChangeConstTBL&gt; supplies
/// everything.
/// </summary>
public class AIRunnerChangeConstTBL : UnreadTable<AIRunnerChangeConstTBL>
{
}
