/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Tough_WaistTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Tough_WaistTBL : UnreadTable<DHitCatchMotion_Tough_WaistTBL>
{
}
