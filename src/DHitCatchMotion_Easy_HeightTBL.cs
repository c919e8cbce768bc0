/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Easy_HeightTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Easy_HeightTBL : UnreadTable<DHitCatchMotion_Easy_HeightTBL>
{
}
