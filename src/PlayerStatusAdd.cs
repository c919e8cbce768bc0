/// <summary>
/// The club data a card carries beyond its table values.
/// </summary>
public enum PlayerStatusAdd
{
	MyClubTraining,
	MyClubAttribute,
}
