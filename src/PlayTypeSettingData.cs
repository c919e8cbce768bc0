/// <summary>
/// One row of the PlayTypeSetting table.
/// </summary>
public class PlayTypeSettingData
{
	public int TID;
	public PlayRuleType playRuleType;
	public int startInning;
	public int endInning;
	public int minPitchCount;
	public int maxPitchCount;
	public int teamUniform;
}
