/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Easy_GroundTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Easy_GroundTBL : UnreadTable<DHitCatchMotion_Easy_GroundTBL>
{
}
