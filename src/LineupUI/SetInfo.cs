/*
 * Holds the shared state for the lineup screens. It includes manual-change data (delegated to
 * changeInfo), team and roster, tabs, sort, filter and display flags. The list properties are
 * rebuilt from teamRoster on every read, based on mainTab and subTab.
 */
using System.Collections.Generic;

namespace LineupUI
{
	public class SetInfo
	{
        // 수동 변경
        public LineupChangeUI.SetInfo changeInfo = new LineupChangeUI.SetInfo();
        /// <summary>
        /// These properties read and write changeInfo, so both views share one copy of the swap
        /// state.
        /// </summary>
        public PlayerBase changeSrcPlayer { get => changeInfo.changeSrcPlayer; set => changeInfo.changeSrcPlayer = value; }
		public PlayerBase changeDstPlayer { get => changeInfo.changeDstPlayer; set => changeInfo.changeDstPlayer = value; }
		public OnChangePlayer onSwapPlayer { get => changeInfo.onSwapPlayer; set => changeInfo.onSwapPlayer = value; }
		public OnChangePlayer onSwapPosition { get => changeInfo.onSwapPosition; set => changeInfo.onSwapPosition = value; }

		// 라인업
		public int teamTID = 0;
		public Roster teamRoster = null;
		public Match.GameMode gameMode = Match.GameMode.Editor;

		public MainTab mainTab = MainTab.Pitcher;
		public SubTab subTab = SubTab.Graph;

		public GraphType graphType = GraphType.Overall;

		public bool isUserTeam = false;
		public int currentFilter = 0;
		public PlayerSort currentSort = PlayerSort.Overall;
		public bool isViewMode = false;
		public bool isDetailBoxTab = false;
		public int starterPitcher = -1;

		// 방출, 스태미너 컨트롤
		public bool isMyPlayer = false;

		// 탭
		public bool isGraphTab = true;
		public bool isStorageTab = true;
		public bool isInventoryTab = true;

		// 스태미너
		bool isStamina = false;
		/// <summary>
		/// The setter stores the raw flag, but the getter returns false on the batter tab even when
		/// it is set.
		/// </summary>
		public bool isShowStamina
		{
			get => isStamina && !isBatter;
			set => isStamina = value;
		}

		// 확인
		public bool isGraph => (subTab == SubTab.Graph);
		public bool isBatter => (mainTab == MainTab.Batter);

        /// <summary>
        /// Recomputed on each access and null when teamRoster is null.
        /// </summary>
        public List<PlayerBase> mainLineups => GetLineupPlayerList();
        public List<PlayerBase> storageLineups => GetSubPlayerList();
        /// <summary>
        /// Needs teamRoster to be set, because it is dereferenced directly.
        /// </summary>
        public List<PlayerBase> needConditionList => MyClub.Utility.GetNeedConditionUpPlayers(teamRoster.GetMainRosterPlayers());

        /// <summary>
        /// The tab visibility flags and the stamina flag keep their values across Reset.
        /// </summary>
        public void Reset()
		{
			changeInfo.Reset();

			teamTID = 0;
			teamRoster = null;
			mainTab = MainTab.Pitcher;
			subTab = SubTab.Graph;
			graphType = GraphType.Overall;
			isUserTeam = false;
			currentFilter = 0;
			currentSort = PlayerSort.Overall;
			isViewMode = false;
			isDetailBoxTab = false;
			starterPitcher = -1;

			// 방출
			isMyPlayer = false;
        }

		List<PlayerBase> GetLineupPlayerList()
		{
			if (teamRoster != null)
			{
				switch (mainTab)
				{
					case MainTab.Batter: return teamRoster.GetMainRosterBatters();
					case MainTab.Pitcher: return teamRoster.GetMainRosterPitchers();
				}
			}

			return null;
		}

		List<PlayerBase> GetSubPlayerList()
		{
			if (teamRoster != null)
			{
				switch (mainTab)
				{
					// The Storage sub tab returns the sub roster; any other sub tab, including
					// Graph, returns inventory players.
					case MainTab.Batter: return (subTab == SubTab.Storage) ? teamRoster.GetSubRosterBatters() : teamRoster.GetInvenBatters();
					case MainTab.Pitcher: return (subTab == SubTab.Storage) ? teamRoster.GetSubRosterPitchers() : teamRoster.GetInvenPitchers();
				}
			}

			return null;
		}

		/// <summary>
		/// The stat chosen comes from this.graphType and bBatter, e.g. Stat_2 averages Contact for
		/// batters and Control for pitchers. A null list gives 0.
		/// </summary>
		public int GetGraphAverage(List<PlayerBase> lstPlayers, bool bBatter)
		{
			if (null == lstPlayers) { return 0; }

			switch (graphType)
			{
				case GraphType.Overall: return Manage.Utility.GetAVGOverall(lstPlayers);
				case GraphType.Stat_1: return Manage.Utility.GetAVGOverall(lstPlayers, (bBatter) ? PlayerStat.Power : PlayerStat.Stuff);
				case GraphType.Stat_2: return Manage.Utility.GetAVGOverall(lstPlayers, (bBatter) ? PlayerStat.Contact : PlayerStat.Control);
				case GraphType.Stat_3: return Manage.Utility.GetAVGOverall(lstPlayers, (bBatter) ? PlayerStat.Speed : PlayerStat.StealingRes);
				case GraphType.Stat_4: return Manage.Utility.GetAVGOverall(lstPlayers, (bBatter) ? PlayerStat.Field : PlayerStat.Pitch);
			}

			return 0;
		}

	}
}
