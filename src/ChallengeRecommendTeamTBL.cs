/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeRecommendTeamTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeRecommendTeamTBL : UnreadTable<ChallengeRecommendTeamTBL>
{
}
