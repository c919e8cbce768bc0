/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AddPitcherTBL&gt; supplies everything.
/// </summary>
public class AddPitcherTBL : UnreadTable<AddPitcherTBL>
{
}
