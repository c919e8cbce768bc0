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
		// Gold for 1 to 5 right predictions of a day (the client's TodayModeLivePredictReward).
		static readonly int[] TODAY_PREDICT_REWARD = { 0, 100, 200, 400, 700, 1000 };
		// The most of each record (by TodayModeOnePickExchangePoint TID) a player's made-up game has.
		static readonly int[] TODAY_PICK_RECORD_MAX = { 0, 3, 1, 1, 1, 4, 1, 1, 9, 9, 4, 1 };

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
		static int TodayStatus(Session s, out int remain)
		{
			DateTime now = s.owner.now;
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
			remain = (int)(now.Date.AddDays(1) - now).TotalSeconds;
			return 3;
		}

		/// <summary>
		/// A day's match ends with runs from its day and number (away, home); this stand-in plays
		/// no real games.
		/// </summary>
		static int TodayRuns(int day, int match, int side)
		{
			return (day * (3 + side) + match * (7 + 4 * side)) % 9;
		}

		/// <summary>
		/// The winner of a settled match, 0 for a draw.
		/// </summary>
		static int TodayWinner(Team[] match, int day, int number)
		{
			int away = TodayRuns(day, number, 0);
			int home = TodayRuns(day, number, 1);
			return away == home ? 0 : match[away > home ? 0 : 1].teamTID;
		}

		/// <summary>
		/// GProtocol.OnRecv_A_TODAYMODE_TIME_STATUS: server time (OLE date), week of the year,
		/// Today.LiveMatchStatus and the seconds to its next change.
		/// </summary>
		public static void R_TODAYMODE_TIME_STATUS(Session s, PacketRead r)
		{
			int remain;
			int status = TodayStatus(s, out remain);
			s.Answer(PROTOCOL_TYPE.A_TODAYMODE_TIME_STATUS, w =>
			{
				w.Serialize(s.owner.now.ToOADate());
				w.Serialize(System.Globalization.ISOWeek.GetWeekOfYear(s.owner.now.Date));
				w.Serialize(status);
				w.Serialize(remain);
			});
		}

		/// <summary>
		/// The account's predictions of today: match number and team.
		/// </summary>
		static List<int[]> TodayPredictions(Session s, Account a)
		{
			int today = (int)s.owner.now.Date.ToOADate();
			return a.todayPredictions.Where(p => p[0] == today).Select(p => new[] { p[1], p[2] }).ToList();
		}

		/// <summary>
		/// GProtocol.OnRecv_A_BRIEF_TODAY_INFO: status, seconds to the next change, the matches'
		/// stadiums, the account's predictions (right once settled), today's pick and its points.
		/// </summary>
		public static void R_TODAYMODE_BRIEF_INFO(Session s, PacketRead r)
		{
			List<Team[]> matches = TodayMatches(s);
			List<int[]> predictions = TodayPredictions(s, s.account);
			int today = (int)s.owner.now.Date.ToOADate();
			int cardTID = s.account.todayPicks.Where(p => p[0] == today).Select(p => p[1]).FirstOrDefault();
			int remain;
			int status = TodayStatus(s, out remain);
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
					w.Serialize((byte)(status == 3 && p[1] == TodayWinner(matches[p[0] - 1], today, p[0]) ? 1 : 0));
				}
				w.Serialize(cardTID);
				w.Serialize(PickPoints(s, today, cardTID));
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_LIVE_PREDICT_MAIN: today (OLE date), each match (number, away and
		/// home: team, starting pitcher, predictions for it, runs once settled; state, first pitch
		/// as hhmm), then the account's predictions; once settled the day's result follows.
		/// </summary>
		public static void R_LIVE_PREDICT_MAIN(Session s, PacketRead r)
		{
			List<Team[]> matches = TodayMatches(s);
			List<int[]> predictions = TodayPredictions(s, s.account);
			int today = (int)s.owner.now.Date.ToOADate();
			int remain;
			int status = TodayStatus(s, out remain);
			s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_MAIN, w =>
			{
				w.Serialize(s.owner.now.Date.ToOADate());
				w.Serialize((byte)matches.Count);
				for (int i = 0; i < matches.Count; i++)
				{
					w.Serialize(i + 1);
					foreach (Team t in matches[i])
					{
						w.Serialize(t.teamTID);
						w.Serialize(TeamLineup(t).Where(c => c.position == 0).Select(c => c.tid).FirstOrDefault());
						w.Serialize(s.owner.accounts.all.Sum(x => TodayPredictions(s, x).Count(p => p[0] == i + 1 && p[1] == t.teamTID)));
						w.Serialize(status == 3 ? TodayRuns(today, i + 1, Array.IndexOf(matches[i], t)) : 0);
					}
					w.Serialize(status == 1 ? 0 : status == 2 ? 1 : 2);
					w.Serialize(TODAY_FIRST_PITCH_HOUR * 100);
				}
				w.Serialize((byte)predictions.Count);
				foreach (int[] p in predictions)
				{
					w.Serialize(p[0]);
					w.Serialize(p[1]);
				}
			});
			if (status == 3 && predictions.Count > 0 && s.account.todayResultDay != today)
				PredictResult(s, matches, predictions, today);
		}

		/// <summary>
		/// GProtocol.OnRecv_E_LIVE_PREDICT_HIT_RESULT, once a day after the matches are settled: the
		/// predictions and the right ones, each predicted match's pick (right or not) and the runs
		/// of both teams. The reward for the right ones goes to the mailbox.
		/// </summary>
		static void PredictResult(Session s, List<Team[]> matches, List<int[]> predictions, int today)
		{
			Account a = s.account;
			List<int[]> hits = predictions.Where(p => p[1] == TodayWinner(matches[p[0] - 1], today, p[0])).ToList();
			a.todayResultDay = today;
			if (hits.Count > 0)
				MailItem(a, MAIL_GIFT, ITEM_GOLD, TODAY_PREDICT_REWARD[Math.Min(hits.Count, TODAY_MAX_MATCHES)]);
			s.Event(PROTOCOL_TYPE.E_LIVE_PREDICT_HIT_RESULT, w =>
			{
				w.Serialize(predictions.Count);
				w.Serialize(hits.Count);
				w.Serialize((byte)predictions.Count);
				foreach (int[] p in predictions)
				{
					w.Serialize(p[0]);
					w.Serialize(0);
					w.Serialize((byte)(hits.Contains(p) ? 1 : 0));
				}
				w.Serialize((byte)(predictions.Count * 2));
				foreach (int[] p in predictions)
					for (int side = 0; side < 2; side++)
					{
						w.Serialize(p[0]);
						w.Serialize(0);
						w.Serialize(matches[p[0] - 1][side].teamTID);
						w.Serialize(TodayRuns(today, p[0], side));
						w.Serialize(0);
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
			if (TodayStatus(s, out remain) != 1 || choices.Any(c => c[0] < 1 || c[0] > matches))
			{
				s.Answer(PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_CHOICE, (ReturnCode)E_NO_MATCH);
				return;
			}
			int today = (int)s.owner.now.Date.ToOADate();
			foreach (int[] c in choices)
			{
				a.todayPredictions.RemoveAll(p => p[0] == today && p[1] == c[0]);
				a.todayPredictions.Add(new[] { today, c[0], c[1] });
			}
			List<int[]> predictions = TodayPredictions(s, a);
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

		#region Daily one-pick
		/// <summary>
		/// The players of today's matches, the ones a pick can name.
		/// </summary>
		static List<int> PickPlayers(Session s)
		{
			return TodayMatches(s).SelectMany(m => m).SelectMany(t => TeamLineup(t)).Select(c => c.tid).Distinct().ToList();
		}

		/// <summary>
		/// This week's Monday (OLE day).
		/// </summary>
		static int Monday(Session s)
		{
			DateTime today = s.owner.now.Date;
			return (int)today.AddDays(-(((int)today.DayOfWeek + 6) % 7)).ToOADate();
		}

		/// <summary>
		/// The account's picks (OLE day, card TID) since this week's Monday.
		/// </summary>
		static List<int[]> WeekPicks(Session s, Account a)
		{
			int monday = Monday(s);
			return a.todayPicks.Where(p => p[0] >= monday).ToList();
		}

		/// <summary>
		/// A pick's points once its day is settled: the player's game of that day is made up from
		/// the day and the card as TodayRuns makes up the runs, each record TodayModeOnePickExchangePoint
		/// lists for a batter or, for a card that pitches in its lineup, a pitcher, scored as it says.
		/// </summary>
		static int PickPoints(Session s, int day, int cardTID)
		{
			if (cardTID == 0 || s.owner.now < DateTime.FromOADate(day).AddHours(TODAY_LAST_OUT_HOUR))
				return 0;
			int type = s.owner.accounts.teams.SelectMany(t => t.lineup).Any(row => row[0] == cardTID && row[1] == 0) ? 2 : 1;
			return Tables.Rows("TodayModeOnePickExchangePoint").Where(x => x[1] == 0 || x[1] == type)
				.Sum(x => (day * (x[0] + 2) + cardTID) * (x[0] + 4) / 7 % (TODAY_PICK_RECORD_MAX[x[0]] + 1) * x[3]);
		}

		/// <summary>
		/// The account's points from its picks of the week from the given Monday.
		/// </summary>
		static int WeekPoints(Session s, Account a, int monday)
		{
			return a.todayPicks.Where(p => p[0] >= monday && p[0] < monday + 7).Sum(p => PickPoints(s, p[0], p[1]));
		}

		static int PickCount(Session s, int day, int cardTID)
		{
			return s.owner.accounts.all.Sum(x => x.todayPicks.Count(p => p[0] == day && p[1] == cardTID));
		}

		/// <summary>
		/// R_DAILY_ONE_PICK_MAIN: points this week and last, all accounts' picks of today (what each
		/// player's pick rate is a share of), then the week's days from Monday (day, not a rest day,
		/// the day's pick or card 0, points, how many accounts picked it).
		/// </summary>
		public static void R_DAILY_ONE_PICK_MAIN(Session s, PacketRead r)
		{
			Account a = s.account;
			List<int[]> picks = WeekPicks(s, a);
			int monday = Monday(s);
			int today = (int)s.owner.now.Date.ToOADate();
			s.Answer(PROTOCOL_TYPE.A_DAILY_ONE_PICK_MAIN, w =>
			{
				w.Serialize(WeekPoints(s, a, monday));
				w.Serialize(WeekPoints(s, a, monday - 7));
				w.Serialize(s.owner.accounts.all.Sum(x => x.todayPicks.Count(p => p[0] == today)));
				w.Serialize((byte)7);
				for (int day = monday; day < monday + 7; day++)
				{
					int cardTID = picks.Where(p => p[0] == day).Select(p => p[1]).FirstOrDefault();
					w.Serialize((double)day);
					w.Serialize((byte)0);
					w.Serialize(cardTID);
					w.Serialize(PickPoints(s, day, cardTID));
					w.Serialize(PickCount(s, day, cardTID));
				}
			});
		}

		/// <summary>
		/// R_DAILY_ONE_PICK_PLAYER_LIST: the players of today's matches (card, points of the last
		/// settled day, picks today).
		/// </summary>
		public static void R_DAILY_ONE_PICK_PLAYER_LIST(Session s, PacketRead r)
		{
			List<int> players = PickPlayers(s);
			int today = (int)s.owner.now.Date.ToOADate();
			int settled = (int)s.owner.now.AddHours(-TODAY_LAST_OUT_HOUR).Date.ToOADate();
			s.Answer(PROTOCOL_TYPE.A_DAILY_ONE_PICK_PLAYER_LIST, w =>
			{
				w.Serialize((short)players.Count);
				foreach (int tid in players)
				{
					w.Serialize(tid);
					w.Serialize(PickPoints(s, settled, tid));
					w.Serialize(PickCount(s, today, tid));
				}
			});
		}

		/// <summary>
		/// R_DAILY_ONE_PICK_PLAYER_CHOICE(int card TID): today's pick, one of today's players,
		/// taken before the first pitch; a new pick replaces the day's old one. Answer: the card
		/// and the time of the pick.
		/// </summary>
		public static void R_DAILY_ONE_PICK_PLAYER_CHOICE(Session s, PacketRead r)
		{
			int cardTID = r.ReadInt32();
			int remain;
			if (TodayStatus(s, out remain) != 1 || !PickPlayers(s).Contains(cardTID))
			{
				s.Answer(PROTOCOL_TYPE.A_DAILY_ONE_PICK_PLAYER_CHOICE, (ReturnCode)E_NO_MATCH);
				return;
			}
			int today = (int)s.owner.now.Date.ToOADate();
			s.account.todayPicks.RemoveAll(p => p[0] == today);
			s.account.todayPicks.Add(new[] { today, cardTID });
			s.Answer(PROTOCOL_TYPE.A_DAILY_ONE_PICK_PLAYER_CHOICE, w =>
			{
				w.Serialize(cardTID);
				w.Serialize(s.owner.now.ToOADate());
			});
		}

		/// <summary>
		/// R_DAILY_ONE_PICK_WEEKLY_RANKING: the account's own entry, then the accounts that picked
		/// this week (user ID, name, points, rank, emblem), by points. Rank 0: no pick this week.
		/// </summary>
		public static void R_DAILY_ONE_PICK_WEEKLY_RANKING(Session s, PacketRead r)
		{
			int monday = Monday(s);
			List<Account> ranked = s.owner.accounts.all.Where(x => WeekPicks(s, x).Count > 0).OrderByDescending(x => WeekPoints(s, x, monday)).ThenBy(x => x.accountID).ToList();
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_DAILY_ONE_PICK_WEEKLY_RANKING, w =>
			{
				WritePickRank(w, a, ranked.IndexOf(a) + 1, WeekPoints(s, a, monday));
				w.Serialize((byte)Math.Min(ranked.Count, byte.MaxValue));
				for (int i = 0; i < ranked.Count && i < byte.MaxValue; i++)
					WritePickRank(w, ranked[i], i + 1, WeekPoints(s, ranked[i], monday));
			});
		}

		static void WritePickRank(PacketWriter w, Account a, int rank, int points)
		{
			w.Serialize(a.accountID);
			w.Serialize(a.name);
			w.Serialize(points);
			w.Serialize(rank);
			w.Serialize(a.emblemTID);
		}
		#endregion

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
