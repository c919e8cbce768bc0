// Stand-in for the game server: the MyClub season: a pennant race of the club against the computer teams, then its end.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NO_SEASON = 10330;

		// LeagueSeason.SeriesType
		const byte SERIES_NONE = 0;
		const byte SERIES_PENNANT_RACE = 1;
		const byte SERIES_PENNANT_RESULT = 2;
		const byte SERIES_POSTSEASON_C = 3;
		const byte SERIES_RESULT = 7;
		const byte SERIES_SEASON_RESULT = 8;
		const byte SERIES_SEASON_END = 9;

		const byte SEASON_GAMES = 10;

		#region Season
		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_PLAY_INFO: level, series, state (1 waiting, 2 playing, 3 over),
		/// games and game number, no level changes.
		/// </summary>
		public static void R_SEASON_PLAY_INFO(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			s.Answer(PROTOCOL_TYPE.A_SEASON_PLAY_INFO, w =>
			{
				w.Serialize(season == null ? (byte)1 : season.level);
				w.Serialize(season == null ? SERIES_NONE : season.seriesType);
				w.Serialize((byte)(season == null ? 1 : season.seriesType >= SERIES_SEASON_END ? 3 : 2));
				w.Serialize(season == null ? SEASON_GAMES : season.gameCount);
				w.Serialize(season == null ? (byte)0 : season.nowGame);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_SEASON_START(byte select, byte level, int team TID): a pennant race of the club's team
		/// against every computer team, of the level's games (SeasonSettingDifficult).
		/// </summary>
		public static void R_SEASON_START(Session s, PacketRead r)
		{
			r.ReadByte();
			byte level = r.ReadByte();
			int teamTID = r.ReadInt32();
			s.account.season = NewSeason(s, level, teamTID);
			foreach (Card c in s.account.cards)
			{
				c.useStamina = 0;
				c.fatigue = 0;
			}
			s.Answer(PROTOCOL_TYPE.A_SEASON_START);
		}

		static SeasonState NewSeason(Session s, byte level, int teamTID)
		{
			int[] difficulty = Tables.Rows("SeasonSettingDifficult").FirstOrDefault(x => x[0] == level);
			byte games = (difficulty == null || difficulty[3] <= 0) ? SEASON_GAMES : (byte)difficulty[3];
			SeasonState season = new SeasonState { level = level, teamTID = teamTID, seriesType = SERIES_PENNANT_RACE, gameCount = games, nowGame = 1 };
			season.teams.Add(new SeasonTeam { teamTID = teamTID });
			foreach (Team t in s.owner.accounts.teams.Where(t => t.teamTID != teamTID))
				season.teams.Add(new SeasonTeam { teamTID = t.teamTID });
			return season;
		}

		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_INFO: level, state, series, end, game, flow, season state,
		/// result rank, club start, levels, games and game number. No season: E_NO_SEASON.
		/// </summary>
		public static void R_SEASON_INFO(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_INFO, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_SEASON_INFO, w => WriteSeasonInfo(w, season));
		}

		static void WriteSeasonInfo(PacketWriter w, SeasonState season)
		{
			w.Serialize(season.level);
			w.Serialize((byte)2);
			w.Serialize(season.seriesType);
			w.Serialize(SecondsToWeekEnd());
			w.Serialize(season.nowGame);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((byte)(season.seriesType >= SERIES_PENNANT_RESULT ? StandingOf(season, season.teamTID) : 0));
			w.Serialize((byte)1);
			w.Serialize(season.level);
			w.Serialize(season.level);
			w.Serialize(season.gameCount);
			w.Serialize(season.nowGame);
		}

		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_INFO_TEAM: each team with its wins, draws and losses.
		/// </summary>
		public static void R_SEASON_INFO_TEAM(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_INFO_TEAM, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_SEASON_INFO_TEAM, w => WriteSeasonTeams(w, season));
		}

		static void WriteSeasonTeams(PacketWriter w, SeasonState season)
		{
			w.Serialize((byte)season.teams.Count);
			foreach (SeasonTeam t in season.teams)
			{
				w.Serialize(t.teamTID);
				w.Serialize((byte)0);
				w.Serialize(t.win);
				w.Serialize(t.draw);
				w.Serialize(t.lose);
			}
		}

		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_INFO_RECORD: the club's wins, losses, draws; pitching, batting
		/// and player records are not kept.
		/// </summary>
		public static void R_SEASON_INFO_RECORD(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_INFO_RECORD, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_SEASON_INFO_RECORD, w => WriteSeasonRecord(w, season));
		}

		static void WriteSeasonRecord(PacketWriter w, SeasonState season)
		{
			SeasonTeam mine = season.teams.First(t => t.teamTID == season.teamTID);
			w.Serialize((int)mine.win);
			w.Serialize((int)mine.lose);
			w.Serialize((int)mine.draw);
			for (int i = 0; i < 36; i++)
				w.Serialize(0);
			for (int i = 0; i < 4; i++)
				w.Serialize((byte)0);
		}

		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_INFO_ROUND: the club's games played: series, round, home team,
		/// away and home score, no pitchers.
		/// </summary>
		public static void R_SEASON_INFO_ROUND(Session s, PacketRead r)
		{
			List<int[]> rounds = s.account.season == null ? new List<int[]>() : s.account.season.rounds;
			s.Answer(PROTOCOL_TYPE.A_SEASON_INFO_ROUND, w =>
			{
				w.Serialize((short)rounds.Count);
				foreach (int[] game in rounds)
				{
					w.Serialize(SERIES_PENNANT_RACE);
					w.Serialize(game[0]);
					w.Serialize(game[1]);
					w.Serialize((short)game[2]);
					w.Serialize((short)game[3]);
					w.Serialize(0);
					w.Serialize(0);
				}
			});
		}

		public static void R_SEASON_DESTROY(Session s, PacketRead r)
		{
			s.account.season = null;
			s.Answer(PROTOCOL_TYPE.A_SEASON_DESTROY);
		}

		/// <summary>
		/// The team's place in the standings, wins first.
		/// </summary>
		static int StandingOf(SeasonState season, int teamTID)
		{
			List<SeasonTeam> order = season.teams.OrderByDescending(t => t.win).ThenBy(t => t.lose).ToList();
			return order.FindIndex(t => t.teamTID == teamTID) + 1;
		}

		/// <summary>
		/// The season's opponent for its current game and the account's side, from the level's
		/// SeasonSchedule row of that round (team indexes in the season's teams, the club's first).
		/// </summary>
		static SeasonTeam SeasonOpponent(SeasonState season, out byte field)
		{
			int[] game = Tables.Rows("SeasonSchedule").FirstOrDefault(x => x[0] == season.level && x[1] == season.nowGame && (x[2] == 0 || x[3] == 0));
			field = (byte)(game != null && game[3] == 0 ? 1 : 0);
			int other = game == null ? -1 : (field == 1 ? game[2] : game[3]);
			return (0 < other && other < season.teams.Count) ? season.teams[other] : new SeasonTeam();
		}

		/// <summary>
		/// The teams, each with its place in the standings as its ranking and its seed.
		/// </summary>
		static void WriteStandings(PacketWriter w, SeasonState season)
		{
			w.Serialize((byte)season.teams.Count);
			foreach (SeasonTeam t in season.teams)
			{
				int rank = StandingOf(season, t.teamTID);
				w.Serialize(t.teamTID);
				w.Serialize((byte)rank);
				w.Serialize((byte)rank);
			}
		}

		static void AddResult(SeasonState season, int teamTID, byte result)
		{
			SeasonTeam t = season.teams.FirstOrDefault(x => x.teamTID == teamTID);
			if (t == null)
				return;
			if (result == 0)
				t.win++;
			else if (result == 1)
				t.lose++;
			else
				t.draw++;
		}
		#endregion

		#region Pennant Race
		/// <summary>
		/// R_SEASON_MATCH_START(byte play type, int item UID): the current game. Answer: play type,
		/// the club's side, stadium, time, temperature, equipment and item, teams, starters, both
		/// player lists (the computer team's from its lineup) and staff.
		/// </summary>
		public static void R_SEASON_MATCH_START(Session s, PacketRead r)
		{
			byte playType = r.ReadByte();
			r.ReadInt32();
			Account a = s.account;
			SeasonState season = a.season;
			if (season == null || season.seriesType != SERIES_PENNANT_RACE)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_MATCH_START, (ReturnCode)E_NO_SEASON);
				return;
			}
			byte field;
			SeasonTeam op = SeasonOpponent(season, out field);
			BeginMatch(s, op.teamTID, field);
			s.Answer(PROTOCOL_TYPE.A_SEASON_MATCH_START, w =>
			{
				w.Serialize(playType);
				w.Serialize(field);
				w.Serialize(StadiumOf(s, field == 1 ? season.teamTID : op.teamTID));
				w.Serialize(1);
				w.Serialize((byte)20);
				w.Serialize(ItemTID(a, a.uniformUID));
				w.Serialize(0);
				w.Serialize(ItemTID(a, a.patchUID));
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				WriteSeasonSides(w, s, season, op.teamTID, field);
			});
		}

		/// <summary>
		/// Away and home team TIDs, starter slots, player lists and staff of a season game.
		/// </summary>
		static void WriteSeasonSides(PacketWriter w, Session s, SeasonState season, int opTeamTID, byte field)
		{
			Account a = s.account;
			Team opTeam = FindTeam(s, opTeamTID) ?? new Team();
			List<Card> mine = ClubLineup(a);
			List<Card> theirs = TeamLineup(opTeam);
			List<Card> away = field == 0 ? mine : theirs;
			List<Card> home = field == 0 ? theirs : mine;
			w.Serialize(field == 0 ? season.teamTID : opTeamTID);
			w.Serialize(field == 0 ? opTeamTID : season.teamTID);
			w.Serialize(Starter(away));
			w.Serialize(Starter(home));
			WriteMatchPlayers(w, away, true);
			WriteMatchPlayers(w, home, true);
			WriteMatchStaff(w, field == 0 ? a.staff : new List<Staff>());
			WriteMatchStaff(w, field == 0 ? new List<Staff>() : a.staff);
		}

		public static void R_SEASON_MATCH_CONTINUE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_SEASON_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
		}

		/// <summary>
		/// R_SEASON_MATCH_END(int MVP, byte count, the round's other games: away, home, ushort
		/// scores, starters): the standings take every game, the club's from the score its turn
		/// ends reported; after the last game the pennant race ends. Answer: post-season round,
		/// games, game number, level, series, scores, club won, reward, account exp, card exp.
		/// </summary>
		public static void R_SEASON_MATCH_END(Session s, PacketRead r)
		{
			Account a = s.account;
			SeasonState season = a.season;
			if (season == null || season.seriesType != SERIES_PENNANT_RACE)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_MATCH_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			ReadOtherGames(r, season);
			short mine, theirs;
			MatchScore(s, out mine, out theirs);
			byte result = ResultOf(mine, theirs);
			AddResult(season, season.teamTID, result);
			AddResult(season, s.matchOpTeamTID, (byte)(result == 2 ? 2 : 1 - result));
			byte field = s.matchField;
			season.rounds.Add(new int[] { season.nowGame, field == 0 ? s.matchOpTeamTID : season.teamTID, field == 0 ? mine : theirs, field == 0 ? theirs : mine });
			if (++season.nowGame > season.gameCount)
			{
				season.nowGame = season.gameCount;
				season.seriesType = SERIES_PENNANT_RESULT;
			}
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.MyClub, result, true, out exp, out gold);
			s.Answer(PROTOCOL_TYPE.A_SEASON_MATCH_END, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(season.gameCount);
				w.Serialize(season.nowGame);
				w.Serialize(season.level);
				w.Serialize(season.seriesType);
				w.Serialize((byte)(field == 0 ? mine : theirs));
				w.Serialize((byte)(field == 0 ? theirs : mine));
				w.Serialize((byte)(result == 0 ? 1 : 0));
				WriteMatchReward(w, exp, gold);
				w.Serialize((long)a.exp);
				WriteCardExp(w, ClubLineup(a), exp, true);
			});
		}

		/// <summary>
		/// The client counts every other game of the round but stops writing at the first one not
		/// played, so the games are read while the packet lasts.
		/// </summary>
		static void ReadOtherGames(PacketRead r, SeasonState season)
		{
			r.ReadInt32();
			int count = r.ReadByte();
			for (int i = 0; i < count && !r.isRecvEnd(); i++)
			{
				int away = r.ReadInt32();
				int home = r.ReadInt32();
				int awayScore = r.ReadUInt16();
				int homeScore = r.ReadUInt16();
				r.ReadInt32();
				r.ReadInt32();
				byte result = ResultOf(awayScore, homeScore);
				AddResult(season, away, result);
				AddResult(season, home, (byte)(result == 2 ? 2 : 1 - result));
			}
		}

		/// <summary>
		/// R_SEASON_REWARD(award players): the pennant race is settled and the post season begins.
		/// </summary>
		public static void R_SEASON_REWARD(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_REWARD, (ReturnCode)E_NO_SEASON);
				return;
			}
			season.seriesType = SERIES_POSTSEASON_C;
			season.nowGame = 1;
			s.Answer(PROTOCOL_TYPE.A_SEASON_REWARD, w => w.Serialize(season.seriesType));
		}
		#endregion

		#region Post Season
		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_POSTSEASON_INFO: level, games, game number, each team with its
		/// ranking and seed, no statistics, no post-season results yet.
		/// </summary>
		public static void R_SEASON_POSTSEASON_INFO(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_INFO, (ReturnCode)E_NO_SEASON);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_INFO, w =>
			{
				w.Serialize(season.level);
				w.Serialize(season.gameCount);
				w.Serialize(season.nowGame);
				WriteStandings(w, season);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_SEASON_POSTSEASON_SIMULATION(the series' simulated games): the series is over; the
		/// answer names the next one (sent plus one, as the reader takes one off).
		/// </summary>
		public static void R_SEASON_POSTSEASON_SIMULATION(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_SIMULATION, (ReturnCode)E_NO_SEASON);
				return;
			}
			NextSeries(season);
			s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_SIMULATION, w =>
			{
				w.Serialize(season.seriesType);
				w.Serialize((byte)0);
			});
		}

		static void NextSeries(SeasonState season)
		{
			season.seriesType = season.seriesType < SERIES_RESULT ? (byte)(season.seriesType + 1) : SERIES_SEASON_RESULT;
			season.nowGame = 1;
		}

		/// <summary>
		/// R_SEASON_POSTSEASON_MATCH_START(byte play type, int item UID, int home, int away): a
		/// post-season game between those teams.
		/// </summary>
		public static void R_SEASON_POSTSEASON_MATCH_START(Session s, PacketRead r)
		{
			byte playType = r.ReadByte();
			r.ReadInt32();
			int home = r.ReadInt32();
			int away = r.ReadInt32();
			Account a = s.account;
			SeasonState season = a.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_START, (ReturnCode)E_NO_SEASON);
				return;
			}
			byte field = (byte)(home == season.teamTID ? 1 : 0);
			int opTeamTID = field == 1 ? away : home;
			BeginMatch(s, opTeamTID, field);
			s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_START, w =>
			{
				w.Serialize(playType);
				w.Serialize(field);
				w.Serialize(1);
				w.Serialize(1);
				w.Serialize((byte)20);
				w.Serialize(ItemTID(a, a.uniformUID));
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				WriteSeasonSides(w, s, season, opTeamTID, field);
			});
		}

		/// <summary>
		/// R_SEASON_POSTSEASON_MATCH_END(byte 0): the game counts from the reported score; the
		/// series moves on. Answer: level, series, club won, round, games, game number, account
		/// exp, reward, card exp.
		/// </summary>
		public static void R_SEASON_POSTSEASON_MATCH_END(Session s, PacketRead r)
		{
			Account a = s.account;
			SeasonState season = a.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			short mine, theirs;
			MatchScore(s, out mine, out theirs);
			byte result = ResultOf(mine, theirs);
			byte round = season.nowGame;
			NextSeries(season);
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.MyClub, result, true, out exp, out gold);
			s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_END, w =>
			{
				w.Serialize(season.level);
				w.Serialize(season.seriesType);
				w.Serialize((byte)(result == 0 ? 1 : 0));
				w.Serialize(round);
				w.Serialize(season.gameCount);
				w.Serialize(season.nowGame);
				w.Serialize((long)a.exp);
				WriteMatchReward(w, exp, gold);
				WriteCardExp(w, ClubLineup(a), exp, true);
			});
		}

		public static void R_SEASON_POSTSEASON_REWARD(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_REWARD, (ReturnCode)E_NO_SEASON);
				return;
			}
			season.seriesType = SERIES_SEASON_RESULT;
			s.Answer(PROTOCOL_TYPE.A_SEASON_POSTSEASON_REWARD, w => w.Serialize(season.seriesType));
		}

		/// <summary>
		/// R_SEASON_END: the season is over. Answer: series (season end) and level.
		/// </summary>
		public static void R_SEASON_END(Session s, PacketRead r)
		{
			SeasonState season = s.account.season;
			if (season == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SEASON_END, (ReturnCode)E_NO_SEASON);
				return;
			}
			season.seriesType = SERIES_SEASON_END;
			s.Answer(PROTOCOL_TYPE.A_SEASON_END, w =>
			{
				w.Serialize(season.seriesType);
				w.Serialize(season.level);
			});
		}
		#endregion
	}
}
