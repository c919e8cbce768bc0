/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AchievementRewardTBL&gt; supplies
/// everything.
/// </summary>
public class AchievementRewardTBL : UnreadTable<AchievementRewardTBL>
{
}
