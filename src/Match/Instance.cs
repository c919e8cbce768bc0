using UnityEngine;

namespace Match
{
	/// <summary>
	/// The match being played (or simulated) and its parts, for the screens and the protocol.
	/// </summary>
	public static class Instance
	{
		public static GameManager gameMgr { get; private set; }
		public static DataManager dataMgr { get; private set; }
		public static GameInterface gameInterface { get; private set; }
		public static MatchProtocol matchProtocol { get; private set; }
		public static RescLoader rescLoader { get; private set; }
		public static MatchSimulator matchSimulator { get; private set; }

		public static bool isNetworkGame { get { return null != gameMgr && gameMgr.isNetworkGame; } }

		public static GameInfo MatchInfo { get { return gameMgr.gameInfo; } }
		public static GameInfo gameInfo { get { return gameMgr.gameInfo; } }
		public static GameScoreboard gameScore { get { return gameMgr.gameInfo.gameScore; } }
		public static Team awayTeam { get { return gameMgr.awayTeam; } }
		public static Team homeTeam { get { return gameMgr.homeTeam; } }
		public static Team attackTeam { get { return gameMgr.attackTeam; } }
		public static Team defenseTeam { get { return gameMgr.defenseTeam; } }

		public static Player GetPlayer(E_PLAYER_POSITION role)
		{
			return gameMgr.playerMgr.GetPlayer(role);
		}

		/// <summary>
		/// Sets up the match of the mode's data. With a behaviour the loading runs over frames on
		/// it; a simulated match is played through at once by matchSimulator.
		/// </summary>
		public static void Initialize(DataManager dm, MonoBehaviour gc, bool isSimulation)
		{
			dataMgr = dm;
			rescLoader = (null != gc) ? new RescAsyncLoader(gc) : new RescLoader();
			gameMgr = new GameManager(dm, isSimulation);
			Module.gameMgr = gameMgr;
			gameInterface = new GameInterface(gameMgr);
			matchProtocol = new MatchProtocol(gameMgr);
			matchSimulator = isSimulation ? new MatchSimulator(gameMgr) : null;

			gameMgr.Initialize();
		}

		public static bool Loading()
		{
			return rescLoader.Loading();
		}

		public static void Destroy()
		{
			if (null != rescLoader)
				rescLoader.Break();
			if (null != gameMgr)
				gameMgr.Destroy();

			gameMgr = null;
			dataMgr = null;
			gameInterface = null;
			matchProtocol = null;
			rescLoader = null;
			matchSimulator = null;
			Module.gameMgr = null;
		}
	}
}
