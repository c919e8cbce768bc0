/// <summary>
/// The two sides of a match; a team list indexed by the value holds the away team first.
/// </summary>
public enum FieldType
{
	Away,
	Home,
	Max,
}
