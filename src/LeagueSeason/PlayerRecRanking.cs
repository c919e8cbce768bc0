using System.Collections.Generic;
using UnitEnum;

namespace LeagueSeason
{
	/// <summary>
	/// The top players of one league by record: batting average, home runs, runs batted in, hits
	/// and stolen bases; ERA, wins, strikeouts and saves. ERA ranks the lowest first.
	/// </summary>
	public class PlayerRecRanking
	{
		static readonly PlayerRecord[] batterTypes = { PlayerRecord.B_AVG, PlayerRecord.B_Homerun, PlayerRecord.B_RBI, PlayerRecord.B_HIT, PlayerRecord.B_SB };
		static readonly PlayerRecord[] pitcherTypes = { PlayerRecord.P_ERA, PlayerRecord.P_Win, PlayerRecord.P_PStrikeOut, PlayerRecord.P_Save };

		public PlayerRecRanking(int league)
		{
			this.league = league;
			recTopRankers = new TopRankers();
		}

		public int league { get; private set; }
		public TopRankers recTopRankers { get; private set; }

		TeamManager teamMgr;
		int topRanking;

		public void Init(TeamManager tMgr, int topRanking)
		{
			teamMgr = tMgr;
			this.topRanking = topRanking;
		}

		public void Clear()
		{
			ClearPlayerRecRanking();
			teamMgr = null;
		}

		public void ClearPlayerRecRanking()
		{
			recTopRankers.Clear();
		}

		/// <summary>
		/// Ranks the league's players again; without isForce only when nothing is ranked yet.
		/// </summary>
		public void RefreshPlayerRecRanking(int userTeamID, bool isForce = false)
		{
			if (null == teamMgr || (false == isForce && false == recTopRankers.isEmpty))
				return;

			recTopRankers.Clear();

			List<IRecord> batters = new List<IRecord>();
			List<IRecord> pitchers = new List<IRecord>();
			foreach (Team team in teamMgr.teams)
			{
				if (team.league != league)
					continue;
				batters.AddRange(team.recordInfo.batterRecords.ConvertAll(r => (IRecord)r));
				pitchers.AddRange(team.recordInfo.pitcherRecords.ConvertAll(r => (IRecord)r));
			}

			foreach (PlayerRecord type in batterTypes)
				Rank(type, batters, userTeamID, false);
			foreach (PlayerRecord type in pitcherTypes)
				Rank(type, pitchers, userTeamID, true);
		}

		void Rank(PlayerRecord type, List<IRecord> records, int userTeamID, bool isPitcher)
		{
			bool isAscending = type == PlayerRecord.P_ERA;
			List<KeyValuePair<IRecord, float>> values = new List<KeyValuePair<IRecord, float>>();
			foreach (IRecord record in records)
			{
				float value = Manage.Record.Utility.GetRecordValue(type, record);
				if (0f < value)
					values.Add(new KeyValuePair<IRecord, float>(record, value));
			}

			values.Sort((l, r) => isAscending ? l.Value.CompareTo(r.Value) : r.Value.CompareTo(l.Value));
			for (int i = 0; i < values.Count && i < topRanking; ++i)
			{
				IRecord record = values[i].Key;
				recTopRankers.Add(new TopRankerInfo(type, record, i + 1, record.teamTID == userTeamID), isPitcher);
			}
		}
	}
}
