/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AddRunnerConstTBL&gt; supplies everything.
/// </summary>
public class AddRunnerConstTBL : UnreadTable<AddRunnerConstTBL>
{
}
