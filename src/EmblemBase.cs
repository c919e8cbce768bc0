/// <summary>
/// An emblem the account owns, as the emblem list reply gives it.
/// </summary>
public class EmblemBase
{
	public EmblemBase(int TID, bool isUse, bool isNew, int restTime, int buyPrice)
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
