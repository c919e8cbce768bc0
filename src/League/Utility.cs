using System.Collections.Generic;
using UnityEngine;

namespace League
{
	public static class Utility
	{
		private static LeagueSeason.ScheduleManager scheduleMgr { get { return Singleton<LeagueManager>.Inst.scheduleMgr; } }
		private static LeagueSeason.TeamManager teamMgr { get { return scheduleMgr.teamMgr; } }

		/// <summary>
		/// Makes a team of the KBO league and adds it to the league's teams. Its roster starts empty:
		/// the league's reply fills it. An unknown teamTID logs an error and gives null.
		/// </summary>
		public static LeagueSeason.Team BuildKBOLeagueTeam(int teamTID, bool isUserTeam)
		{
			TeamListData data = TeamListTBL.GetData(teamTID);
			if (null == data)
			{
				Debug.LogErrorFormat("[LEAGUE] Create league team failed. {0}", teamTID);
				return null;
			}

			int division = (null == data.teamGroupData) ? 0 : data.teamGroupData.teamDivision;
			LeagueSeason.Team team = new LeagueSeason.Team(teamTID, isUserTeam ? 0 : 1, new Roster(), (int)LeagueTypes.KBO, division, isUserTeam);
			teamMgr.AddTeam(team);
			return team;
		}

		/// <summary>
		/// Hands the ongoing streaks of the user's players to the match, only in the pennant race.
		/// No streaks is success with nothing handed.
		/// </summary>
		public static bool BuildUserStreakRecords(Match.DataManager matchMgr)
		{
			if (!scheduleMgr.isPennantRace)
				return false;

			LeagueSeason.Team team = scheduleMgr.userTeam;
			if (null == team)
				return false;

			Match.TeamInfo teamInfo = matchMgr.teamMgr.GetUserTeam();
			if (null == teamInfo)
				return false;

			LeagueSeason.TeamRecordInfo teamRecord = team.recordInfo;
			if (0 >= teamRecord.streakRecords.Count)
				return true;

			Match.GameLoader loader = GetGameLoader(matchMgr);

			List<Match.xStreakRecord> records = new List<Match.xStreakRecord>();
			foreach (var player in teamInfo.players)
			{
				StreakRecord record = teamRecord.FindStreakRecord(player.cardUID, 0);
				if (null == record)
					continue;

				for (int type = 0; type < (int)StreakRecordType.Max; ++type)
				{
					StreakRecord.Value val = record[type];
					if (0 < val.ongoing)
						records.Add(new Match.xStreakRecord(record.cardTID, type, (int)val.ongoing));
				}
			}

			if (FieldType.Home == teamInfo.fieldType)
				loader.homeTeamInfo.streakRecords = records;
			else
				loader.awayTeamInfo.streakRecords = records;

			return true;
		}

		/// <summary>
		/// Hands the season records of one side's players to the match.
		/// </summary>
		public static bool BuildLeaguePlayerRecords(Match.DataManager matchMgr, FieldType fieldType)
		{
			Match.TeamInfo teamInfo = matchMgr.teamMgr.GetTeam(fieldType);
			if (null == teamInfo)
				return false;

			LeagueSeason.Team team = teamMgr.FindTeam(teamInfo.teamTID);
			if (null == team)
				return false;

			Match.GameLoader loader = GetGameLoader(matchMgr);

			List<IRecord> records = new List<IRecord>();
			foreach (var player in teamInfo.players)
			{
				if (null == player)
					continue;

				IRecord record = team.recordInfo.FindBatterRecord(player.cardUID, 0);
				if (null != record)
					records.Add(record);

				record = team.recordInfo.FindPitcherRecord(player.cardUID, 0);
				if (null != record)
					records.Add(record);
			}

			if (FieldType.Home == fieldType)
				loader.homeTeamInfo.seasonRecords = records;
			else
				loader.awayTeamInfo.seasonRecords = records;

			return true;
		}

		/// <summary>
		/// The match's loader; one with the match's play types is made when it has none.
		/// </summary>
		private static Match.GameLoader GetGameLoader(Match.DataManager matchMgr)
		{
			Match.GameLoader loader = matchMgr.gameLoader;
			if (null == loader)
			{
				loader = new Match.GameLoader();
				loader.playTypeBegin = matchMgr.playTypeBegin;
				loader.playType = matchMgr.playType;

				matchMgr.ApplyGameLoader(loader);
			}
			return loader;
		}
	}
}
