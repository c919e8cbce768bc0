// Stand-in for the game server: MyClub versus: lobby, records and rankings, placement and highlight matches, queues.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const byte VERSUS_ACTION = 3;		// MyClub.VersusType
		const byte VERSUS_HIGHLIGHT = 4;
		const int VERSUS_BASE_POINT = 1000;
		const int VERSUS_WIN_POINT = 20;
		const int VERSUS_LOSE_POINT = -10;
		const int VERSUS_PAGE = 10;
		const byte VERSUS_RANK_INDIVIDUAL = 0;	// MyClub.Versus.RankType: by wins; the others by points

		#region Lobby & Records
		/// <summary>
		/// R_VERSUS_LOBBY_INFO(byte versus type): no season change, nothing to continue, the week
		/// as season, the account's rank and points, seconds to the week's end, its record and its
		/// cards' records of that type, the recent matches and placement matches of that type.
		/// </summary>
		public static void R_VERSUS_LOBBY_INFO(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			Account a = s.account;
			List<MatchRecord> games = a.versusHistory.Where(m => m.type == type).ToList();
			List<MatchRecord> recent = games.OrderByDescending(m => m.date).Take(10).ToList();
			List<MatchRecord> placements = a.placements.Where(m => m.type == type).ToList();
			s.Answer(PROTOCOL_TYPE.A_VERSUS_LOBBY_INFO, w =>
			{
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize(System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Now));
				w.Serialize(type);
				w.Serialize(VersusRank(s, a));
				w.Serialize(VersusPoint(a));
				w.Serialize(VersusRank(s, a));
				w.Serialize(SecondsToWeekEnd());
				w.Serialize(games.Count(m => m.result == 0));
				w.Serialize(games.Count(m => m.result == 2));
				w.Serialize(games.Count(m => m.result == 1));
				for (int i = 0; i < 5; i++)
					w.Serialize(0);
				WriteCardRecords(w, a, type, true, false);
				WriteCardRecords(w, a, type, false, false);
				w.Serialize((byte)recent.Count);
				foreach (MatchRecord m in recent)
				{
					w.Serialize(m.result);
					w.Serialize(VersusPoint(a));
					w.Serialize(m.field == 0 ? m.teamTID : m.opTeamTID);
					w.Serialize(m.field == 0 ? m.opTeamTID : m.teamTID);
					w.Serialize(m.opName);
					w.Serialize(m.field == 1 ? m.score : m.opScore);
					w.Serialize(m.field == 0 ? m.score : m.opScore);
					w.Serialize((byte)0);
					w.Serialize(m.point);
					w.Serialize(m.date);
				}
				w.Serialize((byte)placements.Count);
				for (int i = 0; i < placements.Count; i++)
				{
					w.Serialize(i + 1);
					w.Serialize(placements[i].result);
					w.Serialize(placements[i].opTeamTID);
					w.Serialize(placements[i].score);
					w.Serialize(placements[i].opScore);
				}
			});
		}

		/// <summary>
		/// R_VERSUS_RECORD_MATCH_HISTORY(byte versus type, int page): that page of the account's
		/// matches, newest first; S_PAGE_IS_LASTPAGE on the last one.
		/// </summary>
		public static void R_VERSUS_RECORD_MATCH_HISTORY(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			int page = Math.Max(1, r.ReadInt32());
			Account a = s.account;
			List<MatchRecord> games = a.versusHistory.Where(m => m.type == type).OrderByDescending(m => m.date).ToList();
			List<MatchRecord> shown = games.Skip((page - 1) * VERSUS_PAGE).Take(VERSUS_PAGE).ToList();
			bool last = page * VERSUS_PAGE >= games.Count;
			s.Answer(PROTOCOL_TYPE.A_VERSUS_RECORD_MATCH_HISTORY, last ? ReturnCode.S_PAGE_IS_LASTPAGE : ReturnCode.S_SUCCESS, w =>
			{
				w.Serialize(type);
				w.Serialize(page);
				w.Serialize((byte)shown.Count);
				foreach (MatchRecord m in shown)
				{
					w.Serialize(m.result);
					w.Serialize(VersusPoint(a));
					w.Serialize(m.field == 0 ? m.teamTID : m.opTeamTID);
					w.Serialize(m.field == 0 ? m.opTeamTID : m.teamTID);
					w.Serialize(m.opName);
					w.Serialize(m.field == 0 ? m.score : m.opScore);
					w.Serialize(m.field == 1 ? m.score : m.opScore);
					w.Serialize((byte)0);
					w.Serialize(m.point);
					w.Serialize(m.date);
				}
			});
		}

		/// <summary>
		/// R_VERSUS_RECORD_TOTAL(byte versus type): wins, draws, losses, the longest winning run
		/// and the club's pitching and batting (its cards' records added up, the games its matches)
		/// of that type, then the same as the one season (the week, as the lobby's), then the
		/// cards' records (Int32 counts).
		/// </summary>
		public static void R_VERSUS_RECORD_TOTAL(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			Account a = s.account;
			List<MatchRecord> games = a.versusHistory.Where(m => m.type == type).OrderBy(m => m.date).ToList();
			int best = 0, run = 0;
			foreach (MatchRecord m in games)
			{
				run = m.result == 0 ? run + 1 : 0;
				best = Math.Max(best, run);
			}
			Action<PacketWriter> club = w =>
			{
				w.Serialize(games.Count(m => m.result == 0));
				w.Serialize(games.Count(m => m.result == 2));
				w.Serialize(games.Count(m => m.result == 1));
				w.Serialize(best);
				foreach (bool pitcher in new[] { true, false })
				{
					w.Serialize(games.Count);
					for (int i = 1; i < 18; i++)
						w.Serialize(a.versusCards.Where(x => x.type == type && x.pitcher == pitcher).Sum(x => x.counts[i]));
				}
			};
			s.Answer(PROTOCOL_TYPE.A_VERSUS_RECORD_TOTAL, w =>
			{
				w.Serialize(type);
				club(w);
				w.Serialize((byte)1);
				w.Serialize(System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Now));
				club(w);
				WriteCardRecords(w, a, type, true, true);
				WriteCardRecords(w, a, type, false, true);
			});
		}

		/// <summary>
		/// The account's cards' records of a versus type as pitchers or batters: count, then each
		/// card UID and its 18 counts (Int16, Int32 when wide).
		/// </summary>
		static void WriteCardRecords(PacketWriter w, Account a, byte type, bool pitcher, bool wide)
		{
			List<CardRecord> cards = a.versusCards.Where(x => x.type == type && x.pitcher == pitcher).ToList();
			w.Serialize((byte)cards.Count);
			foreach (CardRecord c in cards)
			{
				w.Serialize(c.uid);
				foreach (int count in c.counts)
				{
					if (wide)
						w.Serialize(count);
					else
						w.Serialize((short)count);
				}
			}
		}

		/// <summary>
		/// The account's versus counts of a card of a type as pitcher or batter, made when missing.
		/// </summary>
		static int[] CardCounts(Account a, byte type, int uid, bool pitcher)
		{
			CardRecord c = a.versusCards.FirstOrDefault(x => x.type == type && x.uid == uid && x.pitcher == pitcher);
			if (null == c)
				a.versusCards.Add(c = new CardRecord { type = type, uid = uid, pitcher = pitcher });
			return c.counts;
		}

		/// <summary>
		/// R_VERSUS_USER_TOP_RANK(byte rank type, byte versus type, int page): the clubs by their
		/// wins of that versus type (Individual) or by versus points. Answer: rank type, versus type,
		/// page, max page, the account's rank and wins or points, then the page (ID, rank, name, team
		/// group, emblem, wins or points).
		/// </summary>
		public static void R_VERSUS_USER_TOP_RANK(Session s, PacketRead r)
		{
			byte rankType = r.ReadByte();
			byte type = r.ReadByte();
			int page = Math.Max(1, r.ReadInt32());
			Func<Account, int> score = VERSUS_RANK_INDIVIDUAL == rankType ? x => x.versusHistory.Count(m => m.type == type && m.result == 0) : VersusPoint;
			List<Account> clubs = VersusRanking(s, score);
			int maxPage = Math.Max(1, (clubs.Count + VERSUS_PAGE - 1) / VERSUS_PAGE);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_USER_TOP_RANK, w =>
			{
				w.Serialize(rankType);
				w.Serialize(type);
				w.Serialize(page);
				w.Serialize(maxPage);
				w.Serialize(clubs.IndexOf(s.account) + 1);
				w.Serialize(score(s.account));
				List<Account> shown = clubs.Skip((page - 1) * VERSUS_PAGE).Take(VERSUS_PAGE).ToList();
				w.Serialize((byte)shown.Count);
				foreach (Account x in shown)
				{
					w.Serialize((uint)x.accountID);
					w.Serialize(clubs.IndexOf(x) + 1);
					w.Serialize(x.name);
					w.Serialize((byte)x.myClubGroupTID);
					w.Serialize(x.emblemTID);
					w.Serialize(score(x));
				}
			});
		}

		/// <summary>
		/// R_VERSUS_PLAYER_PITCHER_TOP_RANK / _BATTER_TOP_RANK(byte type, byte record, int page):
		/// the clubs' cards with a count of the record in that versus type, by the count (the record
		/// a PitcherRecord or BatterRecord type; 0, the lobby's, wins or home runs). Answer: type,
		/// record, the cards ranked, then the page (account, rank, name, card, team group, emblem,
		/// count).
		/// </summary>
		public static void R_VERSUS_PLAYER_PITCHER_TOP_RANK(Session s, PacketRead r)
		{
			PlayerRank(s, r, PROTOCOL_TYPE.A_VERSUS_PLAYER_PITCHER_TOP_RANK, true);
		}

		public static void R_VERSUS_PLAYER_BATTER_TOP_RANK(Session s, PacketRead r)
		{
			PlayerRank(s, r, PROTOCOL_TYPE.A_VERSUS_PLAYER_BATTER_TOP_RANK, false);
		}

		static void PlayerRank(Session s, PacketRead r, PROTOCOL_TYPE answer, bool pitcher)
		{
			byte type = r.ReadByte();
			byte record = r.ReadByte();
			int page = Math.Max(1, r.ReadInt32());
			int index = 0 != record ? record : pitcher ? (int)PitcherRecord.Type.Win : (int)BatterRecord.Type.Homerun;
			List<Tuple<Account, Card, int>> ranked = s.owner.accounts.all.Where(x => x.myClubCreated)
				.SelectMany(x => x.versusCards.Where(c => c.type == type && c.pitcher == pitcher)
					.Select(c => Tuple.Create(x, x.cards.FirstOrDefault(y => y.uid == c.uid), c.counts[index])))
				.Where(x => null != x.Item2 && 0 < x.Item3).OrderByDescending(x => x.Item3).ToList();
			s.Answer(answer, w =>
			{
				w.Serialize(type);
				w.Serialize(record);
				w.Serialize(ranked.Count);
				List<Tuple<Account, Card, int>> shown = ranked.Skip((page - 1) * VERSUS_PAGE).Take(VERSUS_PAGE).ToList();
				w.Serialize((byte)shown.Count);
				foreach (Tuple<Account, Card, int> x in shown)
				{
					w.Serialize((uint)x.Item1.accountID);
					w.Serialize(ranked.IndexOf(x) + 1);
					w.Serialize(x.Item1.name);
					w.Serialize(x.Item2.tid);
					w.Serialize((byte)x.Item1.myClubGroupTID);
					w.Serialize(x.Item1.emblemTID);
					w.Serialize(x.Item3);
				}
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_RECORD_VERSUS(card UID, byte pitcher): the card's records as pitcher (1)
		/// or batter, each versus type it played: type, then the record's counts (Int16).
		/// </summary>
		public static void R_MYCLUB_CARD_RECORD_VERSUS(Session s, PacketRead r)
		{
			int uid = r.ReadInt32();
			byte pitcher = r.ReadByte();
			List<CardRecord> records = s.account.versusCards.Where(x => x.uid == uid && x.pitcher == (1 == pitcher)).ToList();
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_RECORD_VERSUS, w =>
			{
				w.Serialize((uint)uid);
				w.Serialize(pitcher);
				w.Serialize((byte)records.Count);
				foreach (CardRecord c in records)
				{
					w.Serialize(c.type);
					foreach (int count in c.counts.Take(1 == pitcher ? (int)PitcherRecord.Type.Max : (int)BatterRecord.Type.Max))
						w.Serialize((short)count);
				}
			});
		}

		/// <summary>
		/// R_VERSUS_USER_LINEUP(int account ID): that account's club (the caller's when unknown):
		/// account, team, equipment, cards, lineup (UID, position, slot), staff, versus records.
		/// </summary>
		public static void R_VERSUS_USER_LINEUP(Session s, PacketRead r)
		{
			Account a = s.owner.accounts.Find(r.ReadInt32()) ?? s.account;
			List<Card> lineup = ClubLineup(a);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_USER_LINEUP, w =>
			{
				w.Serialize((uint)a.accountID);
				w.Serialize((long)a.exp);
				w.Serialize((byte)a.myClubGroupTID);
				w.Serialize(a.name);
				w.Serialize(a.emblemTID);
				w.Serialize(ItemTID(a, a.uniformUID));
				w.Serialize(0);
				w.Serialize(ItemTID(a, a.patchUID));
				w.Serialize(0);
				w.Serialize((byte)a.cards.Count);
				foreach (Card c in a.cards)
				{
					w.Serialize((uint)c.uid);
					w.Serialize(c.tid);
					w.Serialize(c.condition);
					w.Serialize((byte)0);
					w.Serialize((byte)0);
					WriteTraining(w, c);
					WriteSkills(w, c);
				}
				w.Serialize((byte)lineup.Count);
				foreach (Card c in lineup)
				{
					w.Serialize((uint)c.uid);
					w.Serialize(c.position);
					w.Serialize(c.lineupIndex);
				}
				w.Serialize((byte)a.staff.Count);
				foreach (Staff st in a.staff)
				{
					w.Serialize(st.type);
					w.Serialize(st.tid);
					w.Serialize(st.grade);
				}
				byte[] types = { VERSUS_ACTION, VERSUS_HIGHLIGHT };
				w.Serialize((byte)types.Length);
				foreach (byte type in types)
				{
					List<MatchRecord> games = a.versusHistory.Where(m => m.type == type).ToList();
					w.Serialize(type);
					w.Serialize(games.Count(m => m.result == 0));
					w.Serialize(games.Count(m => m.result == 2));
					w.Serialize(games.Count(m => m.result == 1));
					w.Serialize(VersusPoint(a));
					w.Serialize(0);
					w.Serialize(VersusRank(s, a));
					w.Serialize(VersusRank(s, a));
				}
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		static int ItemTID(Account a, int uid)
		{
			Item item = a.items.FirstOrDefault(x => x.uid == uid);
			return item == null ? 0 : item.tid;
		}
		#endregion

		#region Placement
		/// <summary>
		/// R_VERSUS_PLACEMENT_MATCH_START(byte versus type): the next placement opponent, a
		/// computer team. Answer: versus type, then the match (GProtocol.OnRead_MATCH_GAME_INFO):
		/// sequence, game, stadium, mode, and both teams away first.
		/// </summary>
		public static void R_VERSUS_PLACEMENT_MATCH_START(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			Account a = s.account;
			int myTeamTID = ClubTeamTID(s, a);
			int played = a.placements.Count(m => m.type == type);
			Team op = OtherTeam(s, myTeamTID, played);
			BeginMatch(s, op.teamTID, 0);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_START, w =>
			{
				w.Serialize(type);
				w.Serialize(played + 1);
				w.Serialize(played + 1);
				w.Serialize(StadiumOf(s, op.teamTID));
				w.Serialize(type);
				WriteGameTeam(w, a.accountID, a.name, ClubLineup(a), a.staff);
				WriteGameTeam(w, op.teamTID, "", TeamLineup(op), new List<Staff>());
			});
		}

		/// <summary>
		/// GProtocol.OnRead_MATCH_GAME_TEAMINFO: team ID, name, club TIDs, formation, skill trees,
		/// continuous index, captain, points, rank, record, no recent matches, players, staff, no
		/// season records.
		/// </summary>
		static void WriteGameTeam(PacketWriter w, int id, string name, List<Card> lineup, List<Staff> staff)
		{
			w.Serialize(id);
			w.Serialize(name);
			for (int i = 0; i < 6; i++)
				w.Serialize(0);
			w.Serialize((byte)0);
			w.Serialize(Starter(lineup));
			w.Serialize(0L);
			for (int i = 0; i < 6; i++)
				w.Serialize(0);
			w.Serialize((byte)0);
			WriteMatchPlayers(w, lineup, true);
			WriteMatchStaff(w, staff);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
		}

		public static void R_VERSUS_PLACEMENT_PLAYER_CHANGE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_VERSUS_PLACEMENT_PLAYER_CHANGE);
		}

		/// <summary>
		/// R_VERSUS_PLACEMENT_MATCH_END(byte versus type, int side, int opponent, short away and
		/// home score): the placement match is recorded and paid. Answer: type, reward, account
		/// exp and level, match number, result, opponent, scores, team, opponent level, rank.
		/// </summary>
		public static void R_VERSUS_PLACEMENT_MATCH_END(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			byte field = (byte)r.ReadInt32();
			int opTeamTID = r.ReadInt32();
			short away = r.ReadInt16();
			short home = r.ReadInt16();
			Account a = s.account;
			MatchRecord m = Record(s, type, field, opTeamTID, "", field == 0 ? away : home, field == 0 ? home : away);
			a.placements.Add(m);
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.MyClub, m.result, true, out exp, out gold);
			int matchNo = a.placements.Count(x => x.type == type);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_END, w =>
			{
				w.Serialize(type);
				WriteMatchReward(w, exp, gold);
				w.Serialize((long)a.exp);
				w.Serialize(a.level);
				w.Serialize(matchNo);
				w.Serialize(m.result);
				w.Serialize(opTeamTID);
				w.Serialize(away);
				w.Serialize(home);
				w.Serialize((short)m.teamTID);
				w.Serialize((short)1);
				w.Serialize((short)VersusRank(s, a));
			});
		}
		#endregion

		#region Highlight
		/// <summary>
		/// R_VERSUS_HIGHLIGHT_Q_JOIN(byte retry): a highlight match is played against another
		/// club (the computer steering it): another account's club, else a computer team; none
		/// answers S_VERSUS_HIGHLIGHT_MATCHING_FAIL. The account plays away.
		/// </summary>
		public static void R_VERSUS_HIGHLIGHT_Q_JOIN(Session s, PacketRead r)
		{
			r.ReadByte();
			Account a = s.account;
			int myTeamTID = ClubTeamTID(s, a);
			Account other = s.owner.accounts.all.FirstOrDefault(x => x != a && x.myClubCreated && x.cards.Any(c => c.inLineup));
			Team team = OtherTeam(s, myTeamTID, a.versusHistory.Count);
			if (other == null && team.teamTID == 0)
			{
				s.Answer(PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_JOIN, ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL);
				return;
			}
			int opTeamTID = other != null ? ClubTeamTID(s, other) : team.teamTID;
			List<Card> opLineup = other != null ? ClubLineup(other) : TeamLineup(team);
			List<Card> myLineup = ClubLineup(a);
			BeginMatch(s, opTeamTID, 0);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_JOIN, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(StadiumOf(s, opTeamTID));
				w.Serialize(0);
				w.Serialize(System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Now));
				w.Serialize((byte)1);
				WriteHighlightTeam(w, a.accountID, a.name, myTeamTID, a.emblemTID, myLineup, VersusRank(s, a), VersusPoint(a));
				if (other != null)
					WriteHighlightTeam(w, other.accountID, other.name, opTeamTID, other.emblemTID, opLineup, VersusRank(s, other), VersusPoint(other));
				else
					WriteHighlightTeam(w, opTeamTID, "", opTeamTID, 0, opLineup, 0, 0);
				WriteMatchPlayers(w, myLineup, true);
				WriteMatchPlayers(w, opLineup, true);
				WriteMatchStaff(w, a.staff);
				WriteMatchStaff(w, other != null ? other.staff : new List<Staff>());
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				for (int i = 0; i < 4; i++)
					w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// One side of a highlight match: user, name, team, uniform, equipment levels, emblem,
		/// country, starter slot, rank and points.
		/// </summary>
		static void WriteHighlightTeam(PacketWriter w, int userID, string name, int teamTID, int emblem, List<Card> lineup, int rank, int point)
		{
			w.Serialize(userID);
			w.Serialize(name);
			w.Serialize(teamTID);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(emblem);
			w.Serialize((byte)0);
			w.Serialize(Starter(lineup));
			w.Serialize(rank);
			w.Serialize(point);
		}

		/// <summary>
		/// R_VERSUS_HIGHLIGHT_MATCH_END(byte stadium type, byte inning, byte mode, byte side, short
		/// away and home score, byte result, int win, lose and save pitcher, the player's batters
		/// then pitchers (byte count, each int card and the record's counts as shorts), ...): the
		/// match is recorded, its counts added to the cards', and paid. Answer: card exp, account
		/// exp, rank, points, power, no staff, reward, gold, cash, mileage.
		/// </summary>
		public static void R_VERSUS_HIGHLIGHT_MATCH_END(Session s, PacketRead r)
		{
			r.ReadByte();
			r.ReadByte();
			r.ReadByte();
			byte field = r.ReadByte();
			short away = r.ReadInt16();
			short home = r.ReadInt16();
			r.ReadByte();
			for (int i = 0; i < 3; i++)
				r.ReadInt32();
			Account a = s.account;
			foreach (bool pitcher in new[] { false, true })
			{
				int cards = r.ReadByte();
				for (int i = 0; i < cards; i++)
				{
					int[] counts = CardCounts(a, VERSUS_HIGHLIGHT, r.ReadInt32(), pitcher);
					for (int j = 0; j < (pitcher ? (int)PitcherRecord.Type.Max : (int)BatterRecord.Type.Max); j++)
						counts[j] += r.ReadInt16();
				}
			}
			Account other = s.owner.accounts.all.FirstOrDefault(x => x != a && ClubTeamTID(s, x) == s.matchOpTeamTID && x.myClubCreated);
			MatchRecord m = Record(s, VERSUS_HIGHLIGHT, field, s.matchOpTeamTID, other != null ? other.name : "", field == 0 ? away : home, field == 0 ? home : away);
			a.versusHistory.Add(m);
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.MyClub, m.result, false, out exp, out gold);
			List<Card> lineup = ClubLineup(a);
			s.Answer(PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_MATCH_END, w =>
			{
				w.Serialize((byte)lineup.Count);
				foreach (Card c in lineup)
				{
					c.exp += exp;
					w.Serialize((uint)c.uid);
					w.Serialize(exp);
				}
				w.Serialize((long)a.exp);
				w.Serialize(VersusRank(s, a));
				w.Serialize(VersusPoint(a));
				w.Serialize(0);
				w.Serialize((byte)0);
				WriteMatchReward(w, exp, gold);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
			});
		}

		/// <summary>
		/// Unfinished matches are not kept, so there is none to continue.
		/// </summary>
		public static void R_VERSUS_HIGHLIGHT_MATCH_CONTINUE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
		}
		#endregion

		#region Queues
		/// <summary>
		/// Widening the search: the grade searched stays the account's own.
		/// </summary>
		public static void R_VERSUS_ACTION_Q_EXTEND(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_VERSUS_ACTION_Q_EXTEND, w => w.Serialize(1));
		}

		public static void R_VERSUS_HIGHLIGHT_Q_EXTEND(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_EXTEND);
		}

		/// <summary>
		/// R_VERSUS_Q_CANCEL(byte versus type): the account leaves the queue of that type; the
		/// answer names the type again.
		/// </summary>
		public static void R_VERSUS_Q_CANCEL(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			s.Answer(PROTOCOL_TYPE.A_VERSUS_Q_CANCEL, w => w.Serialize(type));
		}

		public static void R_VERSUS_ACTION_Q_MATCH_CONTINUE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_VERSUS_ACTION_Q_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
		}
		#endregion

		#region Points
		/// <summary>
		/// A finished match of the account against a team, scores from its side.
		/// </summary>
		static MatchRecord Record(Session s, byte type, byte field, int opTeamTID, string opName, short score, short opScore)
		{
			byte result = ResultOf(score, opScore);
			return new MatchRecord
			{
				type = type,
				field = field,
				teamTID = ClubTeamTID(s, s.account),
				opTeamTID = opTeamTID,
				opName = opName,
				score = score,
				opScore = opScore,
				result = result,
				point = result == 0 ? VERSUS_WIN_POINT : result == 1 ? VERSUS_LOSE_POINT : 0,
				date = DateTime.Now.ToOADate(),
			};
		}

		static int VersusPoint(Account a)
		{
			return VERSUS_BASE_POINT + a.versusHistory.Sum(m => m.point);
		}

		static List<Account> VersusRanking(Session s, Func<Account, int> score = null)
		{
			return s.owner.accounts.all.Where(x => x.myClubCreated).OrderByDescending(score ?? VersusPoint).ThenBy(x => x.accountID).ToList();
		}

		static int VersusRank(Session s, Account a)
		{
			return VersusRanking(s).IndexOf(a) + 1;
		}

		static int SecondsToWeekEnd()
		{
			DateTime now = DateTime.Now;
			return (int)(now.Date.AddDays(7 - (int)now.DayOfWeek) - now).TotalSeconds;
		}
		#endregion
	}
}
