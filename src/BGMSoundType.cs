/// <summary>
/// Background music; the value is the play type of the BGM group in the sound table. The menu
/// tracks run from Main up to Score.
/// </summary>
public enum BGMSoundType
{
	Main,
	Score,
}
