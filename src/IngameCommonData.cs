/// <summary>
/// In-match settings; each value is its row index in the IngameCommon table.
/// </summary>
public enum IngameCommonData
{
	PitchInfoTime,
	VsUser_ActionLimitTime,
	VsUser_SubstituteTime,
	VsUser_WatchGame_ConversionTime,
}
