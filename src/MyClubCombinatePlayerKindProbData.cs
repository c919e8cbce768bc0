/// <summary>
/// Chance that a trade worth a range of points gives a card of a class and kind.
/// </summary>
public class MyClubCombinatePlayerKindProbData
{
	public int minPoint;
	public int maxPoint;
	public int cardClassTID;
	public int cardKindTID;
	public int prob;
}
