// Stand-in for the game server: what the main menu asks on entering and for its mode entries.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		/// <summary>
		/// GProtocol.OnRecv_A_SEASON_BRIEF_INFO: club overall, the action and highlight rankings
		/// (the clubs by versus points), the account's MyClub season (series, level, game, club
		/// record), the count of custom championship rooms not over.
		/// </summary>
		public static void R_SEASON_BRIEF_INFO(Session s, PacketRead r)
		{
			List<Account> ranking = VersusRanking(s).Take(5).ToList();
			SeasonState season = s.account.season;
			SeasonTeam mine = season == null ? new SeasonTeam() : season.teams.First(t => t.teamTID == season.teamTID);
			s.Answer(PROTOCOL_TYPE.A_SEASON_BRIEF_INFO, w =>
			{
				w.Serialize((byte)0);
				for (int list = 0; list < 2; list++)
				{
					w.Serialize((byte)ranking.Count);
					for (int i = 0; i < ranking.Count; i++)
					{
						w.Serialize(ranking[i].accountID);
						w.Serialize(ranking[i].name);
						w.Serialize(i + 1);
						w.Serialize(ranking[i].emblemTID);
					}
				}
				w.Serialize(season == null ? SERIES_NONE : season.seriesType);
				w.Serialize(season == null ? (byte)1 : season.level);
				w.Serialize(season == null ? (byte)0 : season.nowGame);
				w.Serialize((int)mine.win);
				w.Serialize((int)mine.draw);
				w.Serialize((int)mine.lose);
				w.Serialize(s.owner.accounts.champRooms.Count(x => x.state < CHAMP_STATE_REWARD));
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_QUICKMATCH_MAININFO: the account's quick match results per team.
		/// </summary>
		public static void R_QUICKMATCH_MAININFO(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_MAININFO, w => WriteTeamStatistics(w, s.account.quickMatchHistory));
		}

		/// <summary>
		/// GProtocol.OnRecv_A_MYCLUB_MAININFO: level (byte), exp, ranking, then the action and
		/// highlight rankers (id, name, rank).
		/// </summary>
		public static void R_MYCLUB_MAININFO(Session s, PacketRead r)
		{
			Account a = s.account;
			Account[] ranking = Ranking(s).Take(5).ToArray();
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_MAININFO, w =>
			{
				w.Serialize((byte)a.level);
				w.Serialize(a.exp);
				w.Serialize(RankOf(s, a));
				for (int list = 0; list < 2; list++)
				{
					w.Serialize((byte)ranking.Length);
					for (int i = 0; i < ranking.Length; i++)
					{
						w.Serialize(ranking[i].accountID);
						w.Serialize(ranking[i].name);
						w.Serialize(i + 1);
					}
				}
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_CHALLENGE_MAIN_ENTER: weekly content, reward mask, rank, point, then
		/// the rankers in the challenge user layout (id, Int64 exp, emblem, rank, point, name).
		/// </summary>
		public static void R_CHALLENGE_MAIN_ENTER(Session s, PacketRead r)
		{
			Account[] ranking = Ranking(s).Take(5).ToArray();
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_MAIN_ENTER, w =>
			{
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(RankOf(s, s.account));
				w.Serialize(0);
				w.Serialize((byte)ranking.Length);
				for (int i = 0; i < ranking.Length; i++)
					WriteChallengeUser(w, ranking[i], i + 1);
			});
		}

		static void WriteChallengeUser(PacketWriter w, Account a, int rank)
		{
			w.Serialize(a.accountID);
			w.Serialize((long)a.exp);
			w.Serialize(a.emblemTID);
			w.Serialize(rank);
			w.Serialize(0);
			w.Serialize(a.name);
		}

		static int SecondsToMidnight()
		{
			DateTime now = DateTime.Now;
			return (int)(now.Date.AddDays(1) - now).TotalSeconds;
		}
	}
}
