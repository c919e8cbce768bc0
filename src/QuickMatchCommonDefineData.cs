/// <summary>
/// Quick match rules; each value is its row index in the QuickMatchCommonDefine table.
/// </summary>
public enum QuickMatchCommonDefineData
{
	AI_NICKNAME_DEFAULT_ID,
	FAVORITE_TEAM_MAX,
	READY_TIME,
}
