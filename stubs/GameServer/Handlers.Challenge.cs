// Stand-in for the game server: challenge mode: lobby, rankings, tie-break and home-run race contents.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NO_PLAY_COUNT = 10350;

		const int CHALLENGE_PAGE = 10;
		const int CHALLENGE_RECORD_SCORE = 10;		// points per unit of a tie-break record
		const int CHALLENGE_PLAY_CASH = 10;			// cash for one more weekly play
		const int CHALLENGE_POINT_ITEM = 100007;	// the item TID of challenge points
		const int HR_RACE_LIMIT = 10;				// swings of a home-run race

		#region Lobby & Rankings
		/// <summary>
		/// GProtocol.OnRecv_A_CHALLENGE_LOBBY_ENTER: weekly content, the account's challenge
		/// points, week end (seconds), achievements, daily contents cleared and weekly plays, the
		/// daily contents (rewarded), no weekly rewards, bans or sets.
		/// </summary>
		public static void R_CHALLENGE_LOBBY_ENTER(Session s, PacketRead r)
		{
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_LOBBY_ENTER, w =>
			{
				w.Serialize(0);
				w.Serialize(a.challengePoint);
				w.Serialize(0);
				w.Serialize(SecondsToWeekEnd());
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(a.challengeDailyCleared.Count);
				w.Serialize(a.challengeWeeklyPlays);
				w.Serialize((byte)a.challengeDailyCleared.Count);
				foreach (int tid in a.challengeDailyCleared)
				{
					w.Serialize(tid);
					w.Serialize((byte)1);
				}
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_CHALLENGE_WEEKLY_USER_RANK(int page): page, max page, the account's rank and points,
		/// then the page of accounts by challenge points.
		/// </summary>
		public static void R_CHALLENGE_WEEKLY_USER_RANK(Session s, PacketRead r)
		{
			int page = Math.Max(1, r.ReadInt32());
			List<Account> ranking = ChallengeRanking(s);
			int maxPage = Math.Max(1, (ranking.Count + CHALLENGE_PAGE - 1) / CHALLENGE_PAGE);
			List<Account> shown = ranking.Skip((page - 1) * CHALLENGE_PAGE).Take(CHALLENGE_PAGE).ToList();
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_WEEKLY_USER_RANK, w =>
			{
				w.Serialize(page);
				w.Serialize(maxPage);
				w.Serialize(ranking.IndexOf(s.account) + 1);
				w.Serialize(s.account.challengePoint);
				w.Serialize((byte)shown.Count);
				foreach (Account x in shown)
					WriteChallengeRanker(w, x, ranking.IndexOf(x) + 1);
			});
		}

		/// <summary>
		/// R_CHALLENGE_FORMER_RANKER(int schedule TID): past weeks are not kept, so the current
		/// top five stand in.
		/// </summary>
		public static void R_CHALLENGE_FORMER_RANKER(Session s, PacketRead r)
		{
			r.ReadInt32();
			List<Account> ranking = ChallengeRanking(s).Take(5).ToList();
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_FORMER_RANKER, w =>
			{
				w.Serialize((byte)ranking.Count);
				for (int i = 0; i < ranking.Count; i++)
					WriteChallengeRanker(w, ranking[i], i + 1);
			});
		}

		static List<Account> ChallengeRanking(Session s)
		{
			return s.owner.accounts.all.OrderByDescending(x => x.challengePoint).ThenBy(x => x.accountID).ToList();
		}

		/// <summary>
		/// GProtocol.OnRead_A_CHALLENGE_USER_INFO: ID, exp, emblem, rank, points, name.
		/// </summary>
		static void WriteChallengeRanker(PacketWriter w, Account a, int rank)
		{
			w.Serialize(a.accountID);
			w.Serialize((long)a.exp);
			w.Serialize(a.emblemTID);
			w.Serialize(rank);
			w.Serialize(a.challengePoint);
			w.Serialize(a.name);
		}

		/// <summary>
		/// R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(int content): CHALLENGE_PLAY_CASH cash takes a weekly
		/// play back. Answer: plays done, money type, cash left.
		/// </summary>
		public static void R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(Session s, PacketRead r)
		{
			r.ReadInt32();
			Account a = s.account;
			if (!Pay(a, "Cash", CHALLENGE_PLAY_CASH))
			{
				s.Answer(PROTOCOL_TYPE.A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			a.challengeWeeklyPlays = Math.Max(0, a.challengeWeeklyPlays - 1);
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT, w =>
			{
				w.Serialize(a.challengeWeeklyPlays);
				w.Serialize((int)MoneyType.Cash);
				w.Serialize(a.cash);
			});
		}
		#endregion

		#region Tie Break
		/// <summary>
		/// R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(int content, byte count, record type + value
		/// each): each record scores CHALLENGE_RECORD_SCORE a unit, paid in challenge points the
		/// first time the content is cleared that day. Answer: content, rewarded, reward item and
		/// count, the records with their scores.
		/// </summary>
		public static void R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(Session s, PacketRead r)
		{
			int content = r.ReadInt32();
			List<int[]> records = ReadChallengeRecords(r);
			Account a = s.account;
			int total = records.Sum(x => x[1] * CHALLENGE_RECORD_SCORE);
			bool first = !a.challengeDailyCleared.Contains(content);
			if (first)
			{
				a.challengeDailyCleared.Add(content);
				a.challengePoint += total;
			}
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END, w =>
			{
				w.Serialize(content);
				w.Serialize((byte)(first ? 1 : 0));
				w.Serialize(CHALLENGE_POINT_ITEM);
				w.Serialize(first ? total : 0);
				WriteChallengeRecords(w, records);
			});
		}

		/// <summary>
		/// R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(int content): weekly rank, highest difficulty
		/// cleared.
		/// </summary>
		public static void R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(Session s, PacketRead r)
		{
			r.ReadInt32();
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER, w =>
			{
				w.Serialize(ChallengeRanking(s).IndexOf(a) + 1);
				w.Serialize(a.tieBreakDifficulty);
			});
		}

		/// <summary>
		/// R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(int content, int difficulty, int opponent): a
		/// weekly play is used. Answer: plays done, plays allowed.
		/// </summary>
		public static void R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(Session s, PacketRead r)
		{
			if (!WeeklyPlay(s.account))
			{
				s.Answer(PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START, (ReturnCode)E_NO_PLAY_COUNT);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START, w =>
			{
				w.Serialize(s.account.challengeWeeklyPlays);
				w.Serialize(s.account.challengeWeeklyMax);
			});
		}

		static bool WeeklyPlay(Account a)
		{
			if (a.challengeWeeklyPlays >= a.challengeWeeklyMax)
				return false;
			a.challengeWeeklyPlays++;
			return true;
		}

		/// <summary>
		/// R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(int content, records): a scoring play opens
		/// the next difficulty and pays its points. Answer: next difficulty, content, achievement
		/// type and value, reward item and count, the records with their scores.
		/// </summary>
		public static void R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(Session s, PacketRead r)
		{
			int content = r.ReadInt32();
			List<int[]> records = ReadChallengeRecords(r);
			Account a = s.account;
			int total = records.Sum(x => x[1] * CHALLENGE_RECORD_SCORE);
			if (total > 0)
				a.tieBreakDifficulty++;
			a.challengePoint += total;
			int[] best = records.OrderByDescending(x => x[1]).FirstOrDefault() ?? new int[2];
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END, w =>
			{
				w.Serialize(a.tieBreakDifficulty);
				w.Serialize(content);
				w.Serialize(best[0]);
				w.Serialize(best[1]);
				w.Serialize(CHALLENGE_POINT_ITEM);
				w.Serialize(total);
				WriteChallengeRecords(w, records);
			});
		}

		static List<int[]> ReadChallengeRecords(PacketRead r)
		{
			int count = r.ReadByte();
			List<int[]> records = new List<int[]>();
			for (int i = 0; i < count; i++)
				records.Add(new[] { r.ReadInt32(), r.ReadInt32() });
			return records;
		}

		static void WriteChallengeRecords(PacketWriter w, List<int[]> records)
		{
			w.Serialize((byte)records.Count);
			foreach (int[] x in records)
			{
				w.Serialize(x[0]);
				w.Serialize(x[1]);
				w.Serialize(x[1] * CHALLENGE_RECORD_SCORE);
			}
		}
		#endregion

		#region Home-run Race
		/// <summary>
		/// R_CHALLENGE_HR_RACE_DAILY_INGAME_START(int content): the race begins; its swings come in
		/// N_CHALLENGE_HR_RACE_TURNEND.
		/// </summary>
		public static void R_CHALLENGE_HR_RACE_DAILY_INGAME_START(Session s, PacketRead r)
		{
			r.ReadInt32();
			s.inningRuns.Clear();
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_HR_RACE_DAILY_INGAME_START);
		}

		/// <summary>
		/// R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(int content, int pitcher, int batter): a weekly
		/// play is used. Answer: map, swings allowed.
		/// </summary>
		public static void R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(Session s, PacketRead r)
		{
			int content = r.ReadInt32();
			if (!WeeklyPlay(s.account))
			{
				s.Answer(PROTOCOL_TYPE.A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START, (ReturnCode)E_NO_PLAY_COUNT);
				return;
			}
			s.inningRuns.Clear();
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START, w =>
			{
				w.Serialize(content);
				w.Serialize(HR_RACE_LIMIT);
			});
		}

		/// <summary>
		/// N_CHALLENGE_HR_RACE_TURNEND(int hit result, int distance, int home run, ...): each swing
		/// is kept by its number, the distance of a home run as its value.
		/// </summary>
		public static void N_CHALLENGE_HR_RACE_TURNEND(Session s, PacketRead r)
		{
			r.ReadInt32();
			int distance = r.ReadInt32();
			bool homerun = r.ReadInt32() != 0;
			s.inningRuns[s.inningRuns.Count] = homerun ? distance : 0;
		}

		/// <summary>
		/// R_CHALLENGE_HR_RACE_DAILY_INGAME_END(int content): home runs are paid in challenge points
		/// the first time that day. Answer: content, rewarded, reward item and count, no batter list.
		/// </summary>
		public static void R_CHALLENGE_HR_RACE_DAILY_INGAME_END(Session s, PacketRead r)
		{
			int content = r.ReadInt32();
			Account a = s.account;
			int homeruns = s.inningRuns.Count(x => x.Value > 0);
			bool first = !a.challengeDailyCleared.Contains(content);
			if (first)
			{
				a.challengeDailyCleared.Add(content);
				a.challengePoint += homeruns * CHALLENGE_RECORD_SCORE;
			}
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_HR_RACE_DAILY_INGAME_END, w =>
			{
				w.Serialize(content);
				w.Serialize((byte)(first ? 1 : 0));
				w.Serialize(CHALLENGE_POINT_ITEM);
				w.Serialize(first ? homeruns * CHALLENGE_RECORD_SCORE : 0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END(int content): score (home runs), longest home run,
		/// points paid, then each swing (type, number, distance, home run, score), no box.
		/// </summary>
		public static void R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END(Session s, PacketRead r)
		{
			r.ReadInt32();
			Account a = s.account;
			List<KeyValuePair<int, int>> swings = s.inningRuns.OrderBy(x => x.Key).ToList();
			int homeruns = swings.Count(x => x.Value > 0);
			int reward = homeruns * CHALLENGE_RECORD_SCORE;
			a.challengePoint += reward;
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END, w =>
			{
				w.Serialize(homeruns);
				w.Serialize(swings.Count == 0 ? 0 : swings.Max(x => x.Value));
				w.Serialize(reward);
				w.Serialize((byte)swings.Count);
				foreach (KeyValuePair<int, int> x in swings)
				{
					w.Serialize(0);
					w.Serialize(x.Key + 1);
					w.Serialize(x.Value);
					w.Serialize(x.Value > 0 ? 1 : 0);
					w.Serialize(x.Value > 0 ? CHALLENGE_RECORD_SCORE : 0);
				}
				w.Serialize(0);
				w.Serialize(0);
			});
		}
		#endregion
	}
}
