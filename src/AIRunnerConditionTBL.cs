/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AIRunnerConditionTBL&gt; supplies
/// everything.
/// </summary>
public class AIRunnerConditionTBL : UnreadTable<AIRunnerConditionTBL>
{
}
