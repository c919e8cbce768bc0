/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Easy_High_FlyTBL&gt;
/// supplies everything.
/// </summary>
public class DHitCatchMotion_Easy_High_FlyTBL : UnreadTable<DHitCatchMotion_Easy_High_FlyTBL>
{
}
