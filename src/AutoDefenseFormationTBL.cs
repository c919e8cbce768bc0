/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AutoDefenseFormationTBL&gt; supplies
/// everything.
/// </summary>
public class AutoDefenseFormationTBL : UnreadTable<AutoDefenseFormationTBL>
{
}
