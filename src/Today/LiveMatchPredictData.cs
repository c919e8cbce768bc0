namespace Today
{
	/// <summary>
	/// The user's pick for a match: the team he predicts to win, 0 for none.
	/// </summary>
	public class LiveMatchPredictData : ILivePredictData
	{
		public int matchNumber { get; set; }
		public int predictTeamID;
	}
}
