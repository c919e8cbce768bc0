/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AddBatterTBL&gt; supplies everything.
/// </summary>
public class AddBatterTBL : UnreadTable<AddBatterTBL>
{
}
