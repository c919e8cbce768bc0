/// <summary>
/// Which ranking a rank score belongs to; the value is the versus type the grade tables are keyed by.
/// </summary>
public enum RankScoreType
{
	MyClub_Action = 3,
}
