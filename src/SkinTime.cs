/// <summary>
/// Time of day the main menu's background shows; the value indexes the background sprites.
/// </summary>
public enum SkinTime
{
	Morning,
	Afternoon,
	Night,
}
