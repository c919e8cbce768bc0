namespace Today
{
	/// <summary>
	/// Both sides of a real match in detail.
	/// </summary>
	public class MatchDetailInfo : ILivePredictData
	{
		public int matchNumber { get; set; }
		public TeamDetailInfo away;
		public TeamDetailInfo home;
	}
}
