/// <summary>
/// Declares an empty subclass of UnreadTable, closed over this same type.
/// </summary>
public class DefenseFormationTBL : UnreadTable<DefenseFormationTBL>
{
}
