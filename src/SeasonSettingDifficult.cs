/// <summary>
/// A season level: its name, emblem and the games of its pennant race.
/// </summary>
public class SeasonSettingDifficult
{
	public int level;
	public string levelName;
	public string iconRescName;
	public int gameCount;
}
