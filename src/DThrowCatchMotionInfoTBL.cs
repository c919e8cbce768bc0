/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DThrowCatchMotionInfoTBL&gt; supplies
/// everything.
/// </summary>
public class DThrowCatchMotionInfoTBL : UnreadTable<DThrowCatchMotionInfoTBL>
{
}
