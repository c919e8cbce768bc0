namespace User.Mastery
{
	/// <summary>
	/// The mastery page reset reply: what it cost and the points given back.
	/// </summary>
	public class ResetCacheData
	{
		public MoneyType costType;
		public int costValue;
		public int point;
		public int page;
	}
}
