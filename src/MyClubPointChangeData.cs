/// <summary>
/// A quick pick of the point exchange: selects the cards of one kind.
/// </summary>
public class MyClubPointChangeData
{
	public enum Type
	{
		None = 0,
		CardKind,
	}

	public int tID;
	public Type type;
	public int stringID;
	/// <summary>
	/// For CardKind, the card kind TID.
	/// </summary>
	public int valueMin;
}
