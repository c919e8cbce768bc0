/*
 * Groups the Today mode data objects, all created in the constructor, and offers shortcuts into
 * the pick and common data. Only the live prediction data needs Initialize, which creates its
 * managers, so call it before using live.
 */
using Today;

namespace DataCenter
{
	public class TodayModeManager
	{
		public TodayModeManager()
		{
			common = new TodayModeData();
			live = new LivePredictionData();
			pick = new Position1PickData();
			state = new StateData();
		}
		public StateData state { get; private set; }

		public TodayModeData common { get; private set; }

		public LivePredictionData live { get; private set; }

		public Position1PickData pick { get; private set; }

		public void Initialize()
		{
			this.live.Initialize();
		}

		public PickData pickData			{ get { return this.pick.data; } }
		public PickWeeklyResultInfo pickWeekly		{ get { return this.pick.weeklyResultInfo; } }
		public PickRankInfo pickRank		{ get { return this.pick.rankInfo; } }
		public PickPlayerData todayChoice	{ get { return this.common.todayChoice; } }
	}
}
