/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeContentStageTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeContentStageTBL : UnreadTable<ChallengeContentStageTBL>
{
}
