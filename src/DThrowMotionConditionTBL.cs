/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DThrowMotionConditionTBL&gt; supplies
/// everything.
/// </summary>
public class DThrowMotionConditionTBL : UnreadTable<DThrowMotionConditionTBL>
{
}
