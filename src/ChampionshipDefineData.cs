/// <summary>
/// Championship rules held in the single row of the ChampionshipDefine table; each value is its column index.
/// </summary>
public enum ChampionshipDefineData
{
	RoomNameCountMin,
	RoomNameCountMax,
	RoomPinLimit,
	ChampionshipRecruitTime,
	ChampionshipIntervalTimeSkip,
	IntervalTimeSkipOfficial,
	OfficialPreListMax,
	OfficialPreMatchWaitTime,
	RoomStartEnterWaitTime,
	RewardWinnerRate,
	RewardSecondRate,
	Max
}
