/*
 * Holds one shared instance of each mode manager in static fields. Initialize creates all five
 * managers before it initializes any of them, and replayMgr is created but not initialized here.
 * Calling Initialize again replaces every instance.
 */
using UnityEngine;

namespace DataCenter
{
    public static class Inst
    {
		public static ReplayManager replayMgr;
		public static QuickMatchManagerX quickMatchMgr;
        public static DashBoardManager dashboardMgr;
        public static TodayModeManager todayMgr;
        public static MatchTutorialManager matchTutorialMgr;

		public static void Initialize()
		{
			replayMgr = new ReplayManager();
			quickMatchMgr = new QuickMatchManagerX();
            dashboardMgr = new DashBoardManager();
            todayMgr = new TodayModeManager();
            matchTutorialMgr = new MatchTutorialManager();

			quickMatchMgr.Initialize();
            todayMgr.Initialize();
            matchTutorialMgr.Initialize();
            dashboardMgr.Initialize();
		}
    }
}
