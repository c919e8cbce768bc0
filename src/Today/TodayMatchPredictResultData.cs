namespace Today
{
	/// <summary>
	/// How one real match ended and whether the user's pick was right.
	/// </summary>
	public class TodayMatchPredictResultData
	{
		public int matchNumber;
		public int awayTeamTID;
		public int homeTeamTID;
		public int awayScore;
		public int homeScore;
		public bool isPredictHit;

		public LiveMatchPredictData predictInfo
		{
			get
			{
				LiveMatchPredictData data = DataCenter.Inst.todayMgr.live.matchPredictMgr.Get(matchNumber);
				return (null != data) ? data : new LiveMatchPredictData() { matchNumber = matchNumber };
			}
		}
	}
}
