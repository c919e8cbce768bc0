/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DThrowMotionInfoTBL&gt; supplies
/// everything.
/// </summary>
public class DThrowMotionInfoTBL : UnreadTable<DThrowMotionInfoTBL>
{
}
