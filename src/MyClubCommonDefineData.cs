/// <summary>
/// Club rules held in the single row of the MyClubCommonDefine table; each value is its column index.
/// </summary>
public enum MyClubCommonDefineData
{
	TeamSkillLevelMax,
	AuctionRegistMax,
	ReTradeCost,
	ReTradeValue,
	VERSUS_PLACEMENT_MATCH_MAX_COUNT,
	VERSUS_MATCH_SEARCH_MAX_SECTION,
	VERSUS_MATCH_SEARCH_MAX_TIME
}
