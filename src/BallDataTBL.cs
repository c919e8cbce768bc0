/// <summary>
/// Table type with no members of its own; UnreadTable&lt;BallDataTBL&gt; supplies everything.
/// </summary>
public class BallDataTBL : UnreadTable<BallDataTBL>
{
}
