/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ConditionCommonDefineTBL&gt; supplies
/// everything.
/// </summary>
public class ConditionCommonDefineTBL : UnreadTable<ConditionCommonDefineTBL>
{
}
