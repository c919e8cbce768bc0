/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Easy_WaistTBL&gt; supplies
/// everything.
/// </summary>
public class DHitCatchMotion_Easy_WaistTBL : UnreadTable<DHitCatchMotion_Easy_WaistTBL>
{
}
