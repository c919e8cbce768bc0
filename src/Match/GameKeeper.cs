using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// Keeps what each turn of a match did (records, log, count, runners) for the modes whose server
	/// follows the match turn by turn (the club season, the league, versus highlights), and sends it
	/// at the end of the turn. An online match keeps it until the match's report sends it
	/// (MatchProtocol.OnSend_N_MATCH_SITUATION). Other modes keep nothing past the turn.
	/// </summary>
	public class GameKeeper
	{
		public class RunnerInfo
		{
			public int cardTID;
			public int pitcherTID;
		}

		public GameKeeper(GameManager gm)
		{
			gameMgr = gm;
			awayTeamData = new xTeamLoadInfo();
			homeTeamData = new xTeamLoadInfo();
			runner_01Base = new RunnerInfo();
			runner_02Base = new RunnerInfo();
			runner_03Base = new RunnerInfo();
		}

		public GameManager gameMgr { get; private set; }

		public int playInning { get; private set; }
		public InningType playInningType { get; private set; }
		public int playInningScore { get; private set; }

		public xTeamLoadInfo awayTeamData { get; private set; }
		public xTeamLoadInfo homeTeamData { get; private set; }
		public xTeamLoadInfo userTeamData { get { return gameMgr.awayTeam.isMyTeam ? awayTeamData : homeTeamData; } }

		public int pitchCount { get; private set; }
		public int batterIndex { get; private set; }
		public int outCount { get; private set; }
		public int strikeCount { get; private set; }
		public int ballCount { get; private set; }
		public RunnerInfo runner_01Base { get; private set; }
		public RunnerInfo runner_02Base { get; private set; }
		public RunnerInfo runner_03Base { get; private set; }

		public int winPitcherID { get { return gameMgr.gameRecorder.winPitcherUID; } }
		public int losePitcherID { get { return gameMgr.gameRecorder.losePitcherUID; } }
		public int savePitcherID { get { return gameMgr.gameRecorder.savePitcherUID; } }
		public UserPlayPattern userPlayPattern { get { return gameMgr.userPlayPattern; } }

		public int situationCount { get { return gameMgr.sendSituation.count; } }

		/// <summary>
		/// True from the inning change sent to the server until its answer.
		/// </summary>
		public bool isWaitInningChange { get; private set; }

		enum SyncMode { None, Season, League, Versus, Net }

		SyncMode syncMode
		{
			get
			{
				DataManager dataMgr = gameMgr.dataMgr;
				if (gameMgr.isSimulation)
					return SyncMode.None;
				if (gameMgr.isNetworkGame)
					return SyncMode.Net;

				switch (dataMgr.gameMode)
				{
					case GameMode.League:
						return SyncMode.League;
					case GameMode.MyClub:
						if (dataMgr.gameSubMode == GameSubMode.MyClub_Season)
							return SyncMode.Season;
						if (dataMgr.gameSubMode == GameSubMode.MyClub_Versus)
							return SyncMode.Versus;
						break;
				}
				return SyncMode.None;
			}
		}

		public GameSituationInfo GetSituation(int index)
		{
			return (index < gameMgr.sendSituation.count) ? gameMgr.sendSituation[index] : null;
		}

		public void AddRecord(FieldType fieldType, bool isPitcher, int cardTID, int type, int value)
		{
			xTeamLoadInfo data = (fieldType == FieldType.Away) ? awayTeamData : homeTeamData;
			List<xPlayerRecord> list = isPitcher ? data.pitcherRecords : data.batterRecords;
			xPlayerRecord record = list.Find(r => r.cardTID == cardTID && r.recordType == type);
			if (null == record)
				list.Add(new xPlayerRecord(cardTID, cardTID, type, value));
			else
				record.recordValue += value;
		}

		/// <summary>
		/// Takes the state at the end of the turn and sends it where the server follows the match.
		/// </summary>
		public void OnTurnEnd(PlayJudge.TurnOutcome outcome)
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			playInning = gameInfo.inning;
			playInningType = gameInfo.inningType;
			playInningScore = gameInfo.gameScore.GetInningScore(gameInfo.inning, gameInfo.inningType);
			pitchCount = (null != gameMgr.defenseTeam.pitcher) ? gameMgr.defenseTeam.pitcher.pitchCount : 0;
			batterIndex = gameMgr.attackTeam.curBattingOrder;
			outCount = gameInfo.outCount;
			strikeCount = gameInfo.strikeCount;
			ballCount = gameInfo.ballCount;
			SetRunner(runner_01Base, E_PLAYER_POSITION.ePP_RUNNER_1B);
			SetRunner(runner_02Base, E_PLAYER_POSITION.ePP_RUNNER_2B);
			SetRunner(runner_03Base, E_PLAYER_POSITION.ePP_RUNNER_3B);

			switch (syncMode)
			{
				case SyncMode.Season:	Net.GProtocol.OnSend_N_SEASON_INGAME_TURNEND(); break;
				case SyncMode.League:	Net.GProtocol.OnSend_N_LEAGUE_INGAME_TURNEND(); break;
				case SyncMode.Versus:	Net.GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND(); break;
				case SyncMode.Net:		break;
				default:				Reset(); break;
			}
		}

		void SetRunner(RunnerInfo info, E_PLAYER_POSITION role)
		{
			Player runner = gameMgr.playerMgr.GetPlayer(role);
			info.cardTID = (null != runner) ? runner.cardTID : 0;
			info.pitcherTID = (null != runner && null != gameMgr.defenseTeam.pitcher) ? gameMgr.defenseTeam.pitcher.cardTID : 0;
		}

		/// <summary>
		/// The server that follows the match is told of the new half inning, and the match waits
		/// for its answer.
		/// </summary>
		public void OnChangeInning()
		{
			playInning = gameMgr.gameInfo.inning;
			playInningType = gameMgr.gameInfo.inningType;

			switch (syncMode)
			{
				case SyncMode.Season:
					isWaitInningChange = Net.GProtocol.OnSend_R_SEASON_INGAME_INNING_CHANGE().isOK;
					break;
				case SyncMode.League:
					isWaitInningChange = Net.GProtocol.OnSend_R_LEAGUE_INGAME_INNING_CHANGE().isOK;
					break;
			}
		}

		/// <summary>
		/// Clears what was kept for the turn once it was sent.
		/// </summary>
		public void Reset()
		{
			awayTeamData.Clear();
			homeTeamData.Clear();
			gameMgr.sendSituation.Clear();
		}

		public void LOG_GameTurnEnd()
		{
			Debug.LogFormat("[KEEPER] turn end : {0}-{1} score {2}, count {3}-{4} out {5}, batter {6}, pitch {7}",
				playInning, playInningType, playInningScore, ballCount, strikeCount, outCount, batterIndex, pitchCount);
		}

		public void LOG_GameRecords()
		{
			Debug.LogFormat("[KEEPER] records : away {0}/{1}, home {2}/{3}",
				awayTeamData.batterRecords.Count, awayTeamData.pitcherRecords.Count, homeTeamData.batterRecords.Count, homeTeamData.pitcherRecords.Count);
		}

		public void LOG_GameSituations()
		{
			for (int i = 0; i < situationCount; ++i)
				Debug.LogFormat("[KEEPER] situation : {0}", GetSituation(i).ToString());
		}

		#region Mode sends
		static GameManager currentMgr { get { return Instance.gameMgr; } }

		/// <summary>
		/// Tells the server following the match that the user changed how he plays it.
		/// </summary>
		public static void OnSend_INGAME_PLAYTYPE(PlayType playType)
		{
			GameManager gameMgr = currentMgr;
			if (null == gameMgr)
				return;

			switch (gameMgr.gameKeeper.syncMode)
			{
				case SyncMode.Season:	Net.GProtocol.OnSend_N_SEASON_INGAME_PLAYTYPE_CHANGE(playType); break;
				case SyncMode.League:	Net.GProtocol.OnSend_N_LEAGUE_INGAME_PLAYTYPE_CHANGE(playType); break;
			}
		}

		/// <summary>
		/// Substitutions go to the server following the match, which answers with the change to
		/// apply; elsewhere they apply at once.
		/// </summary>
		public static void OnSend_INGAME_PLAYER_CHANGE(FieldType fieldType, List<ChangeData> dataList)
		{
			GameManager gameMgr = currentMgr;
			if (null == gameMgr || null == dataList)
				return;

			switch (gameMgr.gameKeeper.syncMode)
			{
				case SyncMode.Season:	Net.GProtocol.OnSend_R_SEASON_INGAME_PLAYER_CHANGE(fieldType, dataList); break;
				case SyncMode.League:	Net.GProtocol.OnSend_R_LEAGUE_INGAME_PLAYER_CHANGE(fieldType, dataList); break;
				default:
					gameMgr.ChangePlayer(fieldType, dataList, gameMgr.playerMgr.GetRunnerTIDs());
					break;
			}
		}

		public static void UnPauseInningChange()
		{
			GameManager gameMgr = currentMgr;
			if (null != gameMgr)
				gameMgr.gameKeeper.isWaitInningChange = false;
		}
		#endregion
	}
}
