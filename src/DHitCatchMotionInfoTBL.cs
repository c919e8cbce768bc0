/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotionInfoTBL&gt; supplies
/// everything.
/// </summary>
public class DHitCatchMotionInfoTBL : UnreadTable<DHitCatchMotionInfoTBL>
{
}
