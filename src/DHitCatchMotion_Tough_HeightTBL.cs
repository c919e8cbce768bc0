/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Tough_HeightTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Tough_HeightTBL : UnreadTable<DHitCatchMotion_Tough_HeightTBL>
{
}
