/// <summary>
/// The commission of a listing time.
/// </summary>
public class MyClubAuctionRegisterCommissionData
{
	public int TID;
	/// <summary>
	/// A fraction of the price: 0.05 is five percent.
	/// </summary>
	public double commission;
}
