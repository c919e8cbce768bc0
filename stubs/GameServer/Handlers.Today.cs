// Stand-in for the game server: today mode: the day's real-league matches and the accounts' predictions.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const int TODAY_FIRST_PITCH_HOUR = 18;
		const int TODAY_LAST_OUT_HOUR = 22;
		const int TODAY_MAX_MATCHES = 5;

		/// <summary>
		/// The day's matches: the server's teams two by two, match numbers from 1.
		/// </summary>
		static List<Team[]> TodayMatches(Session s)
		{
			List<Team> teams = s.owner.accounts.teams;
			List<Team[]> matches = new List<Team[]>();
			for (int i = 0; i + 1 < teams.Count && matches.Count < TODAY_MAX_MATCHES; i += 2)
				matches.Add(new[] { teams[i], teams[i + 1] });
			return matches;
		}

		/// <summary>
		/// Today.LiveMatchStatus: predictable (1) before the first pitch, in progress (2) until the
		/// last out, settled (3) after; with the seconds to the next change.
		/// </summary>
		static int TodayStatus(out int remain)
		{
			DateTime now = DateTime.Now;
			DateTime start = now.Date.AddHours(TODAY_FIRST_PITCH_HOUR);
			DateTime end = now.Date.AddHours(TODAY_LAST_OUT_HOUR);
			if (now < start)
			{
				remain = (int)(start - now).TotalSeconds;
				return 1;
			}
			if (now < end)
			{
				remain = (int)(end - now).TotalSeconds;
				return 2;
			}
			remain = SecondsToMidnight();
			return 3;
		}

		/// <summary>
		/// The account's predictions of today: match number and team.
		/// </summary>
		static List<int[]> TodayPredictions(Account a)
		{
			int today = (int)DateTime.Today.ToOADate();
			return a.todayPredictions.Where(p => p[0] == today).Select(p => new[] { p[1], p[2] }).ToList();
		}

		/// <summary>
		/// GProtocol.OnRecv_A_BRIEF_TODAY_INFO: status, seconds to the next change, the matches'
		/// stadiums, the account's predictions (not yet hit), no choice card, no points.
		/// </summary>
		public static void R_TODAYMODE_BRIEF_INFO(Session s, PacketRead r)
		{
			List<Team[]> matches = TodayMatches(s);
			List<int[]> predictions = TodayPredictions(s.account);
			int remain;
			int status = TodayStatus(out remain);
			s.Answer(PROTOCOL_TYPE.A_TODAYMODE_BRIEF_INFO, w =>
			{
				w.Serialize(status);
				w.Serialize(remain);
				w.Serialize((byte)matches.Count);
				for (int i = 0; i < matches.Count; i++)
				{
					w.Serialize(i + 1);
					w.Serialize(matches[i][1].stadiumTID);
				}
				w.Serialize((byte)predictions.Count);
				foreach (int[] p in predictions)
				{
					w.Serialize(p[0]);
					w.Serialize(p[1]);
					w.Serialize((byte)0);
				}
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_LIVE_PREDICT_MAIN: today (OLE date), each match (number, away and
		/// home: team, starting pitcher, predictions for it, score; state, seconds to the first
		/// pitch), then the account's predictions.
		/// </summary>
		public static void R_LIVE_PREDICT_MAIN(Session s, PacketRead r)
		{
			List<Team[]> matches = TodayMatches(s);
			List<int[]> predictions = TodayPredictions(s.account);
			int remain;
			int status = TodayStatus(out remain);
			s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_MAIN, w =>
			{
				w.Serialize(DateTime.Today.ToOADate());
				w.Serialize((byte)matches.Count);
				for (int i = 0; i < matches.Count; i++)
				{
					w.Serialize(i + 1);
					foreach (Team t in matches[i])
					{
						w.Serialize(t.teamTID);
						w.Serialize(TeamLineup(t).Where(c => c.position == 0).Select(c => c.tid).FirstOrDefault());
						w.Serialize(s.owner.accounts.all.Sum(x => TodayPredictions(x).Count(p => p[0] == i + 1 && p[1] == t.teamTID)));
						w.Serialize(0);
					}
					w.Serialize(status == 1 ? 0 : status == 2 ? 1 : 2);
					w.Serialize(status == 1 ? remain : 0);
				}
				w.Serialize((byte)predictions.Count);
				foreach (int[] p in predictions)
				{
					w.Serialize(p[0]);
					w.Serialize(p[1]);
				}
			});
		}

		/// <summary>
		/// R_LIVE_PREDICT_TEAM_DETAIL_INFO(double date, int match): the match number, then each
		/// team: rank, record (none), averages, recent results, lineup (card, order, position).
		/// </summary>
		public static void R_LIVE_PREDICT_TEAM_DETAIL_INFO(Session s, PacketRead r)
		{
			r.ReadDouble();
			int match = r.ReadInt32();
			List<Team[]> matches = TodayMatches(s);
			if (match < 1 || match > matches.Count)
			{
				s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_DETAIL_INFO, (ReturnCode)E_NO_MATCH);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_DETAIL_INFO, w =>
			{
				w.Serialize(match);
				int rank = 1;
				foreach (Team t in matches[match - 1])
				{
					List<Card> lineup = TeamLineup(t);
					w.Serialize(t.teamTID);
					w.Serialize(rank++);
					w.Serialize(0);
					w.Serialize(0);
					w.Serialize(0);
					w.Serialize(0f);
					w.Serialize(0f);
					for (int i = 0; i < 5; i++)
						w.Serialize(0);
					w.Serialize((byte)lineup.Count);
					foreach (Card c in lineup)
					{
						w.Serialize(c.tid);
						w.Serialize((int)c.lineupIndex);
						w.Serialize((int)c.position);
					}
				}
			});
		}

		/// <summary>
		/// R_LIVE_PREDICT_TEAM_CHOICE(byte count, match + team each): the account's predictions
		/// for today, taken before the first pitch. Answer: the predictions held.
		/// </summary>
		public static void R_LIVE_PREDICT_TEAM_CHOICE(Session s, PacketRead r)
		{
			int count = r.ReadByte();
			List<int[]> choices = new List<int[]>();
			for (int i = 0; i < count; i++)
				choices.Add(new[] { r.ReadInt32(), r.ReadInt32() });
			Account a = s.account;
			int remain;
			int matches = TodayMatches(s).Count;
			if (TodayStatus(out remain) != 1 || choices.Any(c => c[0] < 1 || c[0] > matches))
			{
				s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_CHOICE, (ReturnCode)E_NO_MATCH);
				return;
			}
			int today = (int)DateTime.Today.ToOADate();
			foreach (int[] c in choices)
			{
				a.todayPredictions.RemoveAll(p => p[0] == today && p[1] == c[0]);
				a.todayPredictions.Add(new[] { today, c[0], c[1] });
			}
			List<int[]> predictions = TodayPredictions(a);
			s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_CHOICE, w =>
			{
				w.Serialize((byte)predictions.Count);
				foreach (int[] p in predictions)
				{
					w.Serialize(p[0]);
					w.Serialize(p[1]);
				}
			});
		}

		/// <summary>
		/// R_LIVE_PREDICT_REAL_LINEUP(double date, int match): the match's teams, away then home.
		/// </summary>
		public static void R_LIVE_PREDICT_REAL_LINEUP(Session s, PacketRead r)
		{
			r.ReadDouble();
			int match = r.ReadInt32();
			List<Team[]> matches = TodayMatches(s);
			if (match < 1 || match > matches.Count)
			{
				s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_REAL_LINEUP, (ReturnCode)E_NO_MATCH);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_REAL_LINEUP, w =>
			{
				w.Serialize((byte)2);
				for (int i = 0; i < 2; i++)
				{
					w.Serialize(match);
					w.Serialize(i);
					w.Serialize(matches[match - 1][i].teamTID);
				}
			});
		}
	}
}
