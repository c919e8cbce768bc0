/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeRankRewardTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeRankRewardTBL : UnreadTable<ChallengeRankRewardTBL>
{
}
