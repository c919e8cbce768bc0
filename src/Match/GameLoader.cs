namespace Match
{
	/// <summary>
	/// Where a match stands when it is loaded: a new match (inning and pitch counts to start from)
	/// or one resumed or replayed from the server (score, count, runners, records and log so far).
	/// </summary>
	public class GameLoader
	{
		public GameLoader()
		{
			awayTeamInfo = new xTeamLoadInfo();
			homeTeamInfo = new xTeamLoadInfo();
			playType = PlayType.Play;
			playTypeBegin = PlayType.Play;
			playInningType = InningType.Top;
		}

		public xTeamLoadInfo awayTeamInfo;
		public xTeamLoadInfo homeTeamInfo;

		public bool isNetMode;
		public bool isContinue;
		public PlayType playType;
		public PlayType playTypeBegin;

		public int playInning;
		public InningType playInningType;
		public int ballCount;
		public int strikeCount;
		public int outCount;
		public xRunnerData runner_01base;
		public xRunnerData runner_02base;
		public xRunnerData runner_03base;

		public int winPitcherID;
		public int losePitcherID;
		public int savePitcherID;
		public UserPlayPattern userPlayPattern;
		public GameSituation gameSituation;

		public xTeamLoadInfo GetTeamInfo(FieldType fieldType)
		{
			return (fieldType == FieldType.Away) ? awayTeamInfo : homeTeamInfo;
		}

		/// <summary>
		/// True when the loaded match is over: past the last inning with a leader, or the home side
		/// ahead after the top of the last inning.
		/// </summary>
		public bool IsGameEnd()
		{
			int endInning = Config.gameMaxInning;
			DataManager dataMgr = GameData.matchDataMgr;
			if (null != dataMgr)
				endInning = dataMgr.setInfo.endInning;

			int away = awayTeamInfo.score;
			int home = homeTeamInfo.score;

			if (playInning > endInning)
				return away != home;
			if (playInning == endInning && playInningType == InningType.Bottom && 3 <= outCount)
				return true;
			if (playInning == endInning && playInningType == InningType.Bottom && home > away)
				return true;
			return false;
		}

		/// <summary>
		/// Builds the match result from the loaded data, for a match that ended on the server.
		/// </summary>
		public bool ApplyMatchResult(DataManager dataMgr)
		{
			GameScoreboard gameScore = new GameScoreboard();
			int lastInning = System.Math.Max(1, playInning);
			for (int inning = 1; inning <= lastInning; ++inning)
			{
				gameScore.SetInning(inning, InningType.Top);
				gameScore.SetInning(inning, InningType.Bottom);
			}
			foreach (xInningScore value in awayTeamInfo.inningScore)
				gameScore.SetInningScore(value.inning, InningType.Top, value.score);
			foreach (xInningScore value in homeTeamInfo.inningScore)
				gameScore.SetInningScore(value.inning, InningType.Bottom, value.score);
			gameScore.SetInning(lastInning, playInningType);

			GameResult result = dataMgr.gameResult;
			result.Clear();
			result.gameScore = gameScore;
			result.gameSituation = (null != gameSituation) ? gameSituation : new GameSituation();
			result.userPlayPattern = userPlayPattern;
			result.awayTeamRecord = MakeTeamRecord(dataMgr.teamMgr.awayTeam, awayTeamInfo);
			result.homeTeamRecord = MakeTeamRecord(dataMgr.teamMgr.homeTeam, homeTeamInfo);
			result.winPitcherTID = winPitcherID;
			result.losePitcherTID = losePitcherID;
			result.savePitcherTID = savePitcherID;
			return true;
		}

		static TeamRecord MakeTeamRecord(TeamInfo teamInfo, xTeamLoadInfo loadInfo)
		{
			int teamTID = (null != teamInfo) ? teamInfo.teamTID : loadInfo.teamTID;
			int userID = (null != teamInfo) ? teamInfo.userCode : loadInfo.userID;
			TeamRecord record = new TeamRecord(userID, teamTID, false);

			foreach (xPlayerRecord value in loadInfo.batterRecords)
				record.MakeBatterRecord(value.uniqueID, value.cardTID, teamTID).AddRecord((BatterRecord.Type)value.recordType, value.recordValue);
			// The record page lists each batter at the position the lineup gave him.
			foreach (BatterRecord batter in record.batterRecords)
			{
				xPlayerData player = loadInfo.players.Find(p => p.cardTID == batter.cardTID);
				if (null != player)
					batter.SetBaseInfo(player.batter_pos);
			}
			foreach (xPlayerRecord value in loadInfo.pitcherRecords)
				record.MakePitcherRecord(value.uniqueID, value.cardTID, teamTID).AddRecord((PitcherRecord.Type)value.recordType, value.recordValue);
			return record;
		}

		/// <summary>
		/// Puts a new or resumed match where this loader says it stands.
		/// </summary>
		public void ApplyMatchGame(GameManager gameMgr, bool isNew)
		{
			gameMgr.ApplyGameLoader(this, isNew);
		}
	}
}
