/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeTieBreakLineupTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeTieBreakLineupTBL : UnreadTable<ChallengeTieBreakLineupTBL>
{
}
