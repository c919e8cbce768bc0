/*
 * Carries a match's setup between a mode and the match. The caller fills the fields, starting from
 * constructor defaults of innings 1 to 9 with the DH on. MakeTeamLoadData copies a built match
 * team into a side's load data. ApplyMatchData goes the other way: it writes the rules into the
 * DataManager's setup and rebuilds both sides' TeamInfo from the load data.
 */
using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// The setup of a match to play: rules, stadium and weather, and both sides with their players.
	/// ApplyMatchData hands it to the match's DataManager.
	/// </summary>
	public class DataLoader
	{
		public DataLoader()
		{
			// Defaults: normal ball count rule and level, nine innings, all play styles, DH on.
			// Stadium, weather, time and temperature stay 0 until set.
			gameRule = BallCountRule.Normal;
			gameLevel = GameLevel.Normal;
			startInning = 1;
			endInning = 9;
			playStyle = PlayStyle.All;
			isWithDH = true;
			awayTeamData = new xTeamLoadData();
			homeTeamData = new xTeamLoadData();
			awayRecord = new List<xTeamRecentRecord>();
			homeRecord = new List<xTeamRecentRecord>();
		}

		public int gameNo;
		public int seasonNo;
		public BallCountRule gameRule;
		public GameLevel gameLevel;
		public int startInning;
		public int endInning;
		public PlayStyle playStyle;
		public int passInning;
		public int stadiumTID;
		public int weatherTID;
		public int timeTID;
		public int temperature;
		public bool isWithDH;
		public bool isTieBreaking;
		public bool isAllStar;

		public xTeamLoadData awayTeamData;
		public xTeamLoadData homeTeamData;
		public List<xTeamRecentRecord> awayRecord;
		public List<xTeamRecentRecord> homeRecord;

		public xTeamLoadData GetTeamData(FieldType fieldType)
		{
			return (fieldType == FieldType.Away) ? awayTeamData : homeTeamData;
		}

		/// <summary>
		/// Fills a side's load data from the match team built for it.
		/// </summary>
		public void MakeTeamLoadData(ref TeamInfo teamInfo, ref xTeamLoadData teamData, FieldType fieldType)
		{
			if (null == teamInfo)
				return;
			if (null == teamData)
				teamData = new xTeamLoadData();

			teamData.userID = teamInfo.userCode;
			teamData.teamName = teamInfo.teamName;
			teamData.teamTID = teamInfo.teamTID;
			teamData.teamUniformTID = teamInfo.teamUniformTID;
			teamData.emblemTID = teamInfo.userEmblemTID;
			teamData.countryCode = teamInfo.teamGroupTID;
			teamData.isUserTeam = teamInfo.isUserTeam;
			teamData.starter = teamInfo.starter;

			// Cleared before the refill, so load data reused across matches holds only this team's
			// players, with null entries skipped.
			teamData.players.Clear();
			foreach (PlayerBase player in teamInfo.players)
			{
				if (null != player)
					teamData.players.Add(new xPlayerData(player));
			}
		}

		/// <summary>
		/// Writes the rules into the match's setup and builds each side's match team from its load
		/// data. False when a side has no players.
		/// </summary>
		public bool ApplyMatchData(DataManager dataMgr)
		{
			DataManager.SetInfo setInfo = dataMgr.setInfo;
			setInfo.gameNo = gameNo;
			setInfo.gameRule = gameRule;
			setInfo.gameLevel = gameLevel;
			setInfo.startInning = startInning;
			setInfo.endInning = endInning;
			setInfo.playStyle = playStyle;
			setInfo.passInning = passInning;
			setInfo.stadiumTID = stadiumTID;
			setInfo.weatherTID = weatherTID;
			setInfo.timeTID = timeTID;
			setInfo.isWithDH = isWithDH;
			// seasonNo, temperature and the recent records are not copied into setInfo; they stay
			// reachable through dataMgr.dataLoader, set just below.
			setInfo.isTieBreaking = isTieBreaking;
			dataMgr.isAllStar = isAllStar;
			dataMgr.dataLoader = this;

			// Both sides are always applied, because each call is its own statement; only the
			// result is combined.
			bool away = ApplyTeam(dataMgr, awayTeamData, FieldType.Away);
			bool home = ApplyTeam(dataMgr, homeTeamData, FieldType.Home);
			return away && home;
		}

		static bool ApplyTeam(DataManager dataMgr, xTeamLoadData teamData, FieldType fieldType)
		{
			if (null == teamData)
				return false;

			// Reuses the side's existing TeamInfo, overwriting its fields, or creates and
			// registers a new one.
			TeamInfo teamInfo = dataMgr.teamMgr.GetTeam(fieldType);
			if (null == teamInfo)
			{
				teamInfo = new TeamInfo(fieldType);
				dataMgr.teamMgr.AddTeam(teamInfo);
			}

			teamInfo.teamTID = teamData.teamTID;
			teamInfo.teamName = teamData.teamName;
			teamInfo.teamUniformTID = teamData.teamUniformTID;
			teamInfo.userCode = teamData.userID;
			teamInfo.userEmblemTID = teamData.emblemTID;
			teamInfo.teamGroupTID = teamData.countryCode;
			teamInfo.myTeam = teamData.isUserTeam;
			teamInfo.starter = teamData.starter;

			List<PlayerBase> players = new List<PlayerBase>(teamData.players.Count);
			foreach (xPlayerData data in teamData.players)
			{
				// Players whose build returns null are dropped. The side fails only if none
				// remain.
				PlayerBase player = data.BuildPlayer();
				if (null != player)
					players.Add(player);
			}
			teamInfo.players = players.ToArray();

			return 0 < teamInfo.players.Length;
		}
	}
}
