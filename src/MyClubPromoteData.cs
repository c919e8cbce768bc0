/// <summary>
/// A card class a promotion can grow into and the kind it gives.
/// </summary>
public class MyClubPromoteData
{
	public int type;
	public int classTID;
	public int growCardKindTID;
	public int getProb;
}
