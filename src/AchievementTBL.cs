/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AchievementTBL&gt; supplies everything.
/// </summary>
public class AchievementTBL : UnreadTable<AchievementTBL>
{
}
