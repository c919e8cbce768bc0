/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeOpponentTeamTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeOpponentTeamTBL : UnreadTable<ChallengeOpponentTeamTBL>
{
}
