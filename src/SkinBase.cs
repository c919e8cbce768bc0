/// <summary>
/// A UI skin the account owns, as the skin list reply gives it.
/// </summary>
public class SkinBase
{
	public SkinBase(int TID, bool isUse, bool isNew, int restTime, int buyPrice)
	{
		this.TID = TID;
		this.isUse = isUse;
		this.isNew = isNew;
		this.restTime = restTime;
		this.buyPrice = buyPrice;
	}

	public int TID { get; private set; }
	public bool isUse { get; private set; }
	public bool isNew { get; private set; }
	public int restTime { get; private set; }
	public int buyPrice { get; private set; }
}
