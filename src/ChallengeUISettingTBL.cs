/// <summary>
/// Table type with no members of its own; UnreadTable&lt;ChallengeUISettingTBL&gt; supplies
/// everything.
/// </summary>
public class ChallengeUISettingTBL : UnreadTable<ChallengeUISettingTBL>
{
}
