/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ConditionBuffTBL&gt; supplies everything.
/// </summary>
public class ConditionBuffTBL : UnreadTable<ConditionBuffTBL>
{
}
