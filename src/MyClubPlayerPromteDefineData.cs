/// <summary>
/// Whether a card kind can be upgraded.
/// </summary>
public class MyClubPlayerPromteDefineData
{
	public int cardKindTID;
	public bool isAbleUpgrade;
}
