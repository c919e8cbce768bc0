/// <summary>
/// The training points a card of a kind gives when traded in, and the cost.
/// </summary>
public class MyClubTrainerData
{
	public int cardKindTID;
	/// <summary>
	/// 1 to 3.
	/// </summary>
	public int grade;
	public long valueMin;
	public long valueMax;
	public int moneyType;
	public long moneyValue;
}
