/// <summary>
/// Daily mode settings; each value is its row index in the TodayModeDefine table.
/// </summary>
public enum TodayModeDefine
{
	ONEPICK_SEARCH_YEAR,
	ONEPICK_SEARCH_LIST_MAX
}
