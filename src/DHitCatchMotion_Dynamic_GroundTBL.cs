/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Dynamic_GroundTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Dynamic_GroundTBL : UnreadTable<DHitCatchMotion_Dynamic_GroundTBL>
{
}
