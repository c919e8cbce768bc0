/*
 * Bundles the managers for live match info, detail info and predictions, each looked up by match
 * ID. The constructor leaves them null and Initialize creates them. Add, Get and Destroy use them
 * without null checks, so those calls need Initialize first, while Clear skips any manager that is
 * missing.
 */
namespace Today
{
	public class LivePredictionData
	{
		public TodayLiveMatchManager				matchMgr;
		public TodayLiveMatchDetailInfoManager	matchDetailInfoMgr;
		public TodayLiveMatchPredictManager		matchPredictMgr;
		public TodayLiveMatchSimulationManager	matchSimulationMgr;
		public Match.DataManager					matchDataMgr;

		public LivePredictionData()
		{
		}

		public void Initialize()
		{
			this.matchMgr = new TodayLiveMatchManager();
			this.matchMgr.Initialize();

			this.matchDetailInfoMgr = new TodayLiveMatchDetailInfoManager();
			this.matchDetailInfoMgr.Initialize();

			this.matchPredictMgr = new TodayLiveMatchPredictManager();
			this.matchPredictMgr.Initialize();

			this.matchSimulationMgr = new TodayLiveMatchSimulationManager();
		}

		public void Clear()
		{
			if (this.matchMgr != null)				this.matchMgr.Clear();
			if (this.matchDetailInfoMgr != null)	this.matchDetailInfoMgr.Clear();
			if (this.matchPredictMgr != null)		this.matchPredictMgr.Clear();
		}

		public void Destroy()
		{
			this.matchMgr.Destroy();
			this.matchDetailInfoMgr.Destroy();
			this.matchPredictMgr.Destroy();
		}

		public void Add(MatchInfo data)
		{
			this.matchMgr.Add(data);
		}

		public void Add(MatchDetailInfo data)
		{
			this.matchDetailInfoMgr.Add(data);
		}

		public void Add(LiveMatchPredictData data)
		{
			this.matchPredictMgr.Add(data);
		}

		public T Get<T>(int matchID) where T : class, ILivePredictData
		{
			ILivePredictData info = null;

			// The manager is chosen by the requested type. Any other ILivePredictData type gets
			// null, and the as cast also yields null when the stored object is not a T.
			if (typeof(T) == typeof(MatchInfo))
				info = this.matchMgr.Get(matchID);
			else if (typeof(T) == typeof(MatchDetailInfo))
				info = this.matchDetailInfoMgr.Get(matchID);
			else if (typeof(T) == typeof(LiveMatchPredictData))
				info = this.matchPredictMgr.Get(matchID);

			return info as T;
		}
	}
}
