/// <summary>
/// The trade points a card of a kind is worth.
/// </summary>
public class MyClubPlayerKindCombinatePointData
{
	public int cardKindTID;
	public int point;
}
