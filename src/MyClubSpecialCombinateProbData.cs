/// <summary>
/// Chance that a special trade of one card kind gives another kind.
/// </summary>
public class MyClubSpecialCombinateProbData
{
	public int srcKindTID;
	public int cardKindTID;
	public int cardClassTID;
	public int prob;
	/// <summary>
	/// The kind given instead when the player has no card of cardKindTID.
	/// </summary>
	public int noneKindTID;
}
