/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeTieBreakTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeTieBreakTBL : UnreadTable<ChallengeTieBreakTBL>
{
}
