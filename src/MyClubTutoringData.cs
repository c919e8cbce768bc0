/// <summary>
/// What raising a card kind's skill to a level costs and how likely it succeeds.
/// </summary>
public class MyClubTutoringData
{
	public int cardKindTID;
	public int level;
	public int needPoint;
	/// <summary>
	/// Success chance in percent.
	/// </summary>
	public int succeess;
}
