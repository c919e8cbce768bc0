/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AddDefenderTBL&gt; supplies everything.
/// </summary>
public class AddDefenderTBL : UnreadTable<AddDefenderTBL>
{
}
