// Stand-in for the game server: league mode: a season with a real-league team chosen by the account, against the other teams.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const int LEAGUE_GAME_GOLD = 500;		// paid for each league game
		const int LEAGUE_SEASON_GOLD = 5000;	// paid when the pennant race is settled

		#region League
		/// <summary>
		/// R_LEAGUE_START(byte type, byte level, int team, the teams, their lineups (team, card,
		/// slot, position) and storage (team, card)): the league is kept with those rosters.
		/// </summary>
		public static void R_LEAGUE_START(Session s, PacketRead r)
		{
			SeasonState league = new SeasonState { leagueType = r.ReadByte(), level = r.ReadByte(), teamTID = r.ReadInt32(), seriesType = SERIES_PENNANT_RACE, gameCount = SEASON_GAMES, nowGame = 1 };
			int count = r.ReadByte();
			for (int i = 0; i < count; i++)
				league.teams.Add(new SeasonTeam { teamTID = r.ReadInt32() });
			count = r.ReadByte();
			for (int i = 0; i < count; i++)
			{
				SeasonTeam team = LeagueTeam(league, r.ReadInt32());
				int[] row = { r.ReadInt32(), r.ReadByte(), r.ReadByte() };
				if (team != null)
					team.lineup.Add(row);
			}
			count = r.ReadByte();
			for (int i = 0; i < count; i++)
			{
				SeasonTeam team = LeagueTeam(league, r.ReadInt32());
				int tid = r.ReadInt32();
				if (team != null)
					team.storage.Add(tid);
			}
			s.account.league = league;
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_START);
		}

		static SeasonTeam LeagueTeam(SeasonState league, int teamTID)
		{
			return league.teams.FirstOrDefault(t => t.teamTID == teamTID);
		}

		/// <summary>
		/// GProtocol.OnRecv_A_LEAGUE_INFO: type, level, series, team, seed, round, series and
		/// match numbers, innings passed, no match being played, series wins. No league:
		/// E_NO_SEASON.
		/// </summary>
		public static void R_LEAGUE_INFO(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_INFO, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_INFO, w =>
			{
				w.Serialize(league.leagueType);
				w.Serialize(league.level);
				w.Serialize(league.seriesType);
				w.Serialize(league.teamTID);
				w.Serialize((long)s.account.accountID);
				w.Serialize(league.nowGame);
				w.Serialize((byte)1);
				w.Serialize(league.nowGame);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_LEAGUE_INFO_TEAM: the standings, every team's players (team, card,
		/// slot, health), its lineup (team, card, slot, position), no season totals.
		/// </summary>
		public static void R_LEAGUE_INFO_TEAM(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_INFO_TEAM, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_INFO_TEAM, w =>
			{
				WriteSeasonTeams(w, league);
				w.Serialize((ushort)league.teams.Sum(t => t.lineup.Count + t.storage.Count));
				foreach (SeasonTeam t in league.teams)
				{
					foreach (int tid in t.lineup.Select(row => row[0]).Concat(t.storage))
					{
						w.Serialize(t.teamTID);
						w.Serialize(tid);
						w.Serialize((byte)0);
						w.Serialize((byte)0);
					}
				}
				w.Serialize((byte)league.teams.Sum(t => t.lineup.Count));
				foreach (SeasonTeam t in league.teams)
				{
					foreach (int[] row in t.lineup)
					{
						w.Serialize(t.teamTID);
						w.Serialize(row[0]);
						w.Serialize((byte)row[1]);
						w.Serialize((byte)row[2]);
					}
				}
				w.Serialize((short)0);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_LEAGUE_INFO_RECORD: team and player records are not kept.
		/// </summary>
		public static void R_LEAGUE_INFO_RECORD(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_INFO_RECORD, w =>
			{
				for (int i = 0; i < 4; i++)
					w.Serialize((byte)0);
			});
		}

		public static void R_LEAGUE_DESTROY(Session s, PacketRead r)
		{
			s.account.league = null;
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_DESTROY);
		}

		/// <summary>
		/// A league team's lineup as cards; UIDs are the card TIDs.
		/// </summary>
		static List<Card> LeagueLineup(SeasonState league, int teamTID)
		{
			SeasonTeam team = LeagueTeam(league, teamTID) ?? new SeasonTeam();
			return team.lineup.Select(row => new Card { uid = row[0], tid = row[0], place = "Lineup", lineupIndex = (byte)row[1], position = (byte)row[2] }).ToList();
		}

		/// <summary>
		/// Away and home team, starter slots and player lists of a league game.
		/// </summary>
		static void WriteLeagueSides(PacketWriter w, SeasonState league, int away, int home)
		{
			List<Card> awayLineup = LeagueLineup(league, away);
			List<Card> homeLineup = LeagueLineup(league, home);
			w.Serialize(away);
			w.Serialize(home);
			w.Serialize(Starter(awayLineup));
			w.Serialize(Starter(homeLineup));
			WriteMatchPlayers(w, awayLineup, false);
			WriteMatchPlayers(w, homeLineup, false);
		}
		#endregion

		#region Pennant Race
		/// <summary>
		/// R_LEAGUE_MATCH_START(byte play type, int uniform, int item UID): the current game.
		/// Answer: play type, the account's side, weather, time, temperature, uniform, no item,
		/// teams, starters, both player lists.
		/// </summary>
		public static void R_LEAGUE_MATCH_START(Session s, PacketRead r)
		{
			byte playType = r.ReadByte();
			int uniform = r.ReadInt32();
			r.ReadInt32();
			SeasonState league = s.account.league;
			if (league == null || league.seriesType != SERIES_PENNANT_RACE)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_MATCH_START, (ReturnCode)E_NO_SEASON);
				return;
			}
			byte field;
			SeasonTeam op = SeasonOpponent(league, out field);
			BeginMatch(s, op.teamTID, field);
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_MATCH_START, w =>
			{
				w.Serialize(playType);
				w.Serialize(field);
				w.Serialize(1);
				w.Serialize(1);
				w.Serialize((byte)20);
				w.Serialize(uniform);
				w.Serialize(0);
				w.Serialize(0);
				WriteLeagueSides(w, league, field == 0 ? league.teamTID : op.teamTID, field == 0 ? op.teamTID : league.teamTID);
			});
		}

		public static void R_LEAGUE_MATCH_CONTINUE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
		}

		/// <summary>
		/// R_LEAGUE_MATCH_END(int MVP, the round's other games): the standings take every game,
		/// the account's from its reported score. Answer: next round, series number, series,
		/// pennant game, award, pennant over, award cards, gold paid.
		/// </summary>
		public static void R_LEAGUE_MATCH_END(Session s, PacketRead r)
		{
			Account a = s.account;
			SeasonState league = a.league;
			if (league == null || league.seriesType != SERIES_PENNANT_RACE)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_MATCH_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			ReadOtherGames(r, league);
			short mine, theirs;
			MatchScore(s, out mine, out theirs);
			byte result = ResultOf(mine, theirs);
			AddResult(league, league.teamTID, result);
			AddResult(league, s.matchOpTeamTID, (byte)(result == 2 ? 2 : 1 - result));
			bool end = ++league.nowGame > league.gameCount;
			if (end)
			{
				league.nowGame = league.gameCount;
				league.seriesType = SERIES_PENNANT_RESULT;
			}
			a.gold += LEAGUE_GAME_GOLD;
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_MATCH_END, w =>
			{
				w.Serialize(league.nowGame);
				w.Serialize((byte)1);
				w.Serialize(league.seriesType);
				w.Serialize(league.nowGame);
				w.Serialize((byte)0);
				w.Serialize((byte)(end ? 1 : 0));
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((long)LEAGUE_GAME_GOLD);
			});
		}

		/// <summary>
		/// R_LEAGUE_REWARD(rewards): the pennant race is settled, LEAGUE_SEASON_GOLD paid and the
		/// post season begins. Answer: series, games, time, gold before and after, cash, points,
		/// exp, reward.
		/// </summary>
		public static void R_LEAGUE_REWARD(Session s, PacketRead r)
		{
			Account a = s.account;
			SeasonState league = a.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_REWARD, (ReturnCode)E_NO_SEASON);
				return;
			}
			long before = a.gold;
			a.gold += LEAGUE_SEASON_GOLD;
			league.seriesType = SERIES_POSTSEASON_C;
			league.nowGame = 1;
			SeasonTeam mine = LeagueTeam(league, league.teamTID);
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_REWARD, w =>
			{
				w.Serialize(league.seriesType);
				w.Serialize(mine == null ? 0 : mine.win + mine.draw + mine.lose);
				w.Serialize(0);
				w.Serialize((int)before);
				w.Serialize((int)a.gold);
				w.Serialize((int)a.cash);
				w.Serialize(0);
				w.Serialize(a.exp);
				w.Serialize((long)LEAGUE_SEASON_GOLD);
			});
		}
		#endregion

		#region Post Season
		/// <summary>
		/// GProtocol.OnRecv_A_LEAGUE_POSTSEASON_INFO: round, series number, series, the teams'
		/// rankings and seeds, no series or games played yet.
		/// </summary>
		public static void R_LEAGUE_POSTSEASON_INFO(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_INFO, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_INFO, w =>
			{
				w.Serialize(league.nowGame);
				w.Serialize((byte)1);
				w.Serialize(league.seriesType);
				WriteStandings(w, league);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_LEAGUE_POSTSEASON_SIMULATION(simulated games): the series is over, the next begins.
		/// </summary>
		public static void R_LEAGUE_POSTSEASON_SIMULATION(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_SIMULATION, (ReturnCode)E_NO_SEASON);
				return;
			}
			NextSeries(league);
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_SIMULATION, w =>
			{
				w.Serialize(league.nowGame);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_LEAGUE_POSTSEASON_MATCH_START(byte play type, int uniform, int item, int home, int
		/// away): a post-season game. Answer: play type, side, weather, time, temperature, seed,
		/// no item, teams, starters, player lists.
		/// </summary>
		public static void R_LEAGUE_POSTSEASON_MATCH_START(Session s, PacketRead r)
		{
			byte playType = r.ReadByte();
			r.ReadInt32();
			r.ReadInt32();
			int home = r.ReadInt32();
			int away = r.ReadInt32();
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_START, (ReturnCode)E_NO_SEASON);
				return;
			}
			byte field = (byte)(home == league.teamTID ? 1 : 0);
			BeginMatch(s, field == 1 ? away : home, field);
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_START, w =>
			{
				w.Serialize(playType);
				w.Serialize(field);
				w.Serialize(1);
				w.Serialize(1);
				w.Serialize((byte)20);
				w.Serialize(StandingOf(league, league.teamTID));
				w.Serialize(0);
				w.Serialize(0);
				WriteLeagueSides(w, league, away, home);
			});
		}

		/// <summary>
		/// R_LEAGUE_POSTSEASON_MATCH_END(byte 0): the series moves on. Answer: round, series,
		/// the account won, game number.
		/// </summary>
		public static void R_LEAGUE_POSTSEASON_MATCH_END(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			short mine, theirs;
			MatchScore(s, out mine, out theirs);
			byte round = league.nowGame;
			NextSeries(league);
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_END, w =>
			{
				w.Serialize(round);
				w.Serialize(league.seriesType);
				w.Serialize((byte)(mine > theirs ? 1 : 0));
				w.Serialize(league.nowGame);
			});
		}

		/// <summary>
		/// R_LEAGUE_POSTSEASON_REWARD: the post season is over. Answer: series, gold before and
		/// after.
		/// </summary>
		public static void R_LEAGUE_POSTSEASON_REWARD(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_REWARD, (ReturnCode)E_NO_SEASON);
				return;
			}
			league.seriesType = SERIES_SEASON_RESULT;
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_REWARD, w =>
			{
				w.Serialize(league.seriesType);
				w.Serialize((int)s.account.gold);
				w.Serialize((int)s.account.gold);
			});
		}

		public static void R_LEAGUE_END(Session s, PacketRead r)
		{
			SeasonState league = s.account.league;
			if (league == null)
			{
				s.Answer(PROTOCOL_TYPE.A_LEAGUE_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			league.seriesType = SERIES_SEASON_END;
			s.Answer(PROTOCOL_TYPE.A_LEAGUE_END, w =>
			{
				w.Serialize(league.seriesType);
				w.Serialize(league.level);
			});
		}
		#endregion
	}
}
