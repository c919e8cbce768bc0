/// <summary>
/// Hall of fame sub categories (AchievementCategory TIDs) whose records have a detail popup.
/// </summary>
public enum COUNTING_CATEGORY
{
	HERO_DP = 2101,
	HERO_POWER = 2102,
}
