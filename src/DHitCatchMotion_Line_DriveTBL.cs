/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Line_DriveTBL&gt; supplies
/// everything.
/// </summary>
public class DHitCatchMotion_Line_DriveTBL : UnreadTable<DHitCatchMotion_Line_DriveTBL>
{
}
