/// <summary>
/// Pitcher rules; each value is its row index in the DefaultPitcher table.
/// </summary>
public enum DefaultPitcherData
{
	PitchingFatigueLimit,
}
