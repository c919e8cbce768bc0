/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Tough_GroundTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Tough_GroundTBL : UnreadTable<DHitCatchMotion_Tough_GroundTBL>
{
}
