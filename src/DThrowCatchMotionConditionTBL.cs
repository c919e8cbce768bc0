/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DThrowCatchMotionConditionTBL&gt; supplies
/// everything.
/// </summary>
public class DThrowCatchMotionConditionTBL : UnreadTable<DThrowCatchMotionConditionTBL>
{
}
