/*
 * Keeps one mode's match data for the life of that mode. A match starts with Initialize, which
 * empties the last one, then takes its setup from a DataLoader and its play type from a
 * GameLoader. After the match the result, reward and missions stay here until the next Destroy.
 * Mode, sub mode and module type are set on their own and survive Destroy.
 */
namespace Match
{
	/// <summary>
	/// Everything one mode keeps about its match: the setup, the two sides, how the match loads,
	/// and after it the result, rewards and missions.
	/// </summary>
	public class DataManager
	{
		public class SetInfo
		{
			public int gameNo;
			/// <summary>
			/// Defaults for when no DataLoader has written the setup: nine innings, DH on, and
			/// weather and time set to 1.
			/// </summary>
			public BallCountRule gameRule = BallCountRule.Normal;
			public GameLevel gameLevel = GameLevel.Normal;
			public int startInning = 1;
			public int endInning = 9;
			public PlayStyle playStyle = PlayStyle.All;
			public int passInning;
			public int stadiumTID;
			public int weatherTID = 1;
			public int timeTID = 1;
			public bool isWithDH = true;
			public bool isTieBreaking;
		}

		public DataManager(GameMode mode)
		{
			gameMode = mode;
			setInfo = new SetInfo();
			teamMgr = new TeamInfoManager();
			gameResult = new GameResult();
			gameReward = new GameReward();
			gameMission = new GameMission();
			playType = PlayType.Play;
			playTypeBegin = PlayType.Play;
		}

		public GameMode gameMode { get; private set; }
		public GameSubMode gameSubMode { get; private set; }
		public PlayModuleType moduleType { get; private set; }

		public SetInfo setInfo { get; private set; }
		public TeamInfoManager teamMgr { get; private set; }
		public DataLoader dataLoader { get; set; }
		public GameLoader gameLoader { get; private set; }
		public GameResult gameResult { get; private set; }
		public GameReward gameReward { get; private set; }
		public GameMission gameMission { get; private set; }

		public PlayType playType { get; set; }
		public PlayType playTypeBegin { get; set; }
		public bool isAllStar { get; set; }
		public bool isPreliminaryMatch { get; set; }

		public bool isQuickPlay { get { return playType == PlayType.Quick; } }

		public bool isNetworkGame
		{
			get
			{
				// True only for the three network modules; every local module counts as offline.
				switch (moduleType)
				{
					case PlayModuleType.NetPlay:
					case PlayModuleType.NetView:
					case PlayModuleType.NetHighlight:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// A missing side reads as team id 0.
		/// </summary>
		public int awayTeamTID { get { return (null != teamMgr.awayTeam) ? teamMgr.awayTeam.teamTID : 0; } }
		public int homeTeamTID { get { return (null != teamMgr.homeTeam) ? teamMgr.homeTeam.teamTID : 0; } }

		public void Initialize()
		{
			// A new match starts by dropping the previous one's data.
			Destroy();
		}

		/// <summary>
		/// Drops the last match: teams, loaders, result, rewards and missions. The setup stays, as
		/// the server may have numbered the next game in it already.
		/// </summary>
		public void Destroy()
		{
			teamMgr.Clear();
			dataLoader = null;
			gameLoader = null;
			gameResult.Clear();
			gameReward.Clear();
			gameMission.Clear();
			// Mode, module type and play types are kept; only the per-match data is cleared.
			isPreliminaryMatch = false;
		}

		public void ApplyGameMode(GameMode mode, GameSubMode subMode)
		{
			gameMode = mode;
			gameSubMode = subMode;
		}

		public void SetModuleType(PlayModuleType type)
		{
			moduleType = type;
		}

		public void ApplyGameLoader(GameLoader loader)
		{
			gameLoader = loader;
			// A null loader only clears the reference; the play types keep their previous values.
			if (null != loader)
			{
				playType = loader.playType;
				playTypeBegin = loader.playTypeBegin;
			}
		}

		public void OnMatchReward(GameReward reward)
		{
			// Replaces the reward object outright instead of copying into the existing one.
			gameReward = reward;
		}
	}
}
