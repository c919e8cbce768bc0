/// <summary>
/// The skill points a card of a kind gives, by how many skills it holds.
/// </summary>
public class MyClubMentoringData
{
	public int cardKindTID;
	public int useCount;
	public int kindValue;
	public int countValue;
}
