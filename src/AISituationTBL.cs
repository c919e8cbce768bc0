/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AISituationTBL&gt; supplies everything.
/// </summary>
public class AISituationTBL : UnreadTable<AISituationTBL>
{
}
