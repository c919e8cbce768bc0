// Stand-in for the game server: the championship's matches between players: the tournament's bracket (rounds, the pairs of absent members it decides by team strength, its end and rewards) of a custom room or of an official championship after its tryout, and the tryout's matches and record; each match is played in the match room with the entrant paired.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const byte CHAMP_STATE_TRYOUT = 2;		// Championship.ChampState
		const byte CHAMP_STATE_TRYOUT_REWARD = 3;
		const byte CHAMP_STATE_TOURNAMENT = 4;
		const byte CHAMP_STATE_REWARD = 5;
		const byte CHAMP_STATE_END = 6;
		const byte CHAMP_MATCH_WAIT = 0;		// Championship.MatchState
		const byte CHAMP_MATCH_PLAYING = 1;
		const byte CHAMP_MATCH_END = 2;
		const byte CHAMP_OFFICIAL = 0;			// Championship.ChampMode
		const int TRYOUT_WIN_POINT = 3;
		const int TRYOUT_DRAW_POINT = 1;

		#region Tournament
		/// <summary>
		/// The rounds of the room's ChampionshipEntryOption row (TID, min, max, rounds), and a
		/// ChampionshipInningOption row (TID, kind, innings, minutes a round lasts, ...).
		/// </summary>
		static int MaxRound(ChampRoom room)
		{
			int[] row = Tables.Rows("ChampionshipEntryOption").FirstOrDefault(x => x[0] == room.entryOption);
			return row == null ? 1 : row[3];
		}

		static int[] InningOption(int tid)
		{
			return Tables.Rows("ChampionshipInningOption").FirstOrDefault(x => x[0] == tid) ?? new[] { tid, 0, 9, 30 };
		}

		static List<ChampMatch> RoundMatches(ChampRoom room, int round)
		{
			return room.matches.Where(m => m.round == round).OrderBy(m => m.matchNo).ToList();
		}

		static ChampMember SeedMember(ChampRoom room, int seed)
		{
			return seed <= 0 ? null : room.members.FirstOrDefault(m => m.seed == seed);
		}

		/// <summary>
		/// The tournament begins at the room's start time once two have entered: seeds in the
		/// members' order (entry, or tryout rank), placed so that the first seeds meet last; empty
		/// places give byes; told to the room with E_CHAMP_TOURNAMENT_START (round, seconds left,
		/// state, the entry option, each member's round and seed, the bracket, the round's end).
		/// </summary>
		static void StartDue(Session s, ChampRoom room)
		{
			if (room.state == CHAMP_STATE_TOURNAMENT && DateTime.FromOADate(room.startDate) <= DateTime.Now)
				PlayRound(s, room, true);
			if (room.state != CHAMP_STATE_WAIT || room.members.Count < 2 || DateTime.FromOADate(room.startDate) > DateTime.Now)
				return;
			for (int i = 0; i < room.members.Count; i++)
				room.members[i].seed = i + 1;
			List<int> places = new List<int> { 1 };
			while (places.Count < 1 << MaxRound(room))
			{
				int count = places.Count * 2;
				places = places.SelectMany(x => new[] { x, count + 1 - x }).ToList();
			}
			room.state = CHAMP_STATE_TOURNAMENT;
			room.round = 1;
			room.matches.Clear();
			for (int k = 0; k < places.Count / 2; k++)
				room.matches.Add(new ChampMatch { round = 1, matchNo = k + 1, topSeed = SeedOrEmpty(room, places[2 * k]), botSeed = SeedOrEmpty(room, places[2 * k + 1]) });
			room.roundEnds.Add(room.startDate = RoundEnd(room));
			PlayRound(s, room, false);
			TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_START, w =>
			{
				w.Serialize(room.round);
				w.Serialize(RemainSeconds(s, room));
				w.Serialize(room.state);
				w.Serialize(room.entryOption);
				w.Serialize((byte)room.members.Count);
				foreach (ChampMember m in room.members)
				{
					w.Serialize(m.accountID);
					w.Serialize(MemberRound(room, m));
					w.Serialize(m.seed);
				}
				WriteChampMatches(w, room.matches);
				w.Serialize(room.startDate);
			});
		}

		/// <summary>
		/// A connection entered a room that waits for its start time: the room begins then (see
		/// StartDue).
		/// </summary>
		static void StartOnTime(Session s, ChampRoom room)
		{
			if (room == null || room.state != CHAMP_STATE_WAIT)
				return;
			TimeSpan wait = DateTime.FromOADate(room.startDate) - DateTime.Now;
			if (wait > TimeSpan.Zero)
				System.Threading.Tasks.Task.Delay(wait).ContinueWith(t =>
				{
					lock (s.owner.stateLock)
					{
						StartDue(s, room);
						StartOnTime(s, room);
					}
				});
		}

		static int SeedOrEmpty(ChampRoom room, int seed)
		{
			return seed <= room.members.Count ? seed : 0;
		}

		static double RoundEnd(ChampRoom room)
		{
			return DateTime.Now.AddMinutes(InningOption(room.inningOption)[3]).ToOADate();
		}

		/// <summary>
		/// Settles what needs no match (byes; pairs of members of whom neither is here, or not
		/// begun when the round's time is over, decided by team strength), then while the round is
		/// over moves to the next one (told to the room with E_CHAMP_TOURNAMENT_UPDATE) or ends the
		/// tournament (E_CHAMP_TOURNAMENT_END).
		/// </summary>
		static void PlayRound(Session s, ChampRoom room, bool tell)
		{
			while (true)
			{
				bool late = DateTime.FromOADate(room.startDate) <= DateTime.Now;
				foreach (ChampMatch m in RoundMatches(room, room.round).Where(x => x.state != CHAMP_MATCH_END))
				{
					ChampMember top = SeedMember(room, m.topSeed), bot = SeedMember(room, m.botSeed);
					if (top == null || bot == null)
						EndChampMatch(s, room, m, 0, 0, top == null ? m.botSeed : m.topSeed, tell);
					else if ((late && m.state == CHAMP_MATCH_WAIT) || (!IsOnline(s, s.owner.accounts.Find(top.accountID) ?? new Account()) && !IsOnline(s, s.owner.accounts.Find(bot.accountID) ?? new Account())))
						EndChampMatch(s, room, m, 0, 0, Strength(bot) > Strength(top) ? m.botSeed : m.topSeed, tell);
				}
				List<ChampMatch> played = RoundMatches(room, room.round);
				if (played.Any(x => x.state != CHAMP_MATCH_END))
					return;
				if (room.round >= MaxRound(room))
				{
					room.state = CHAMP_STATE_REWARD;
					if (tell)
						TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_END, w => w.Serialize((byte)0));
					return;
				}
				room.round++;
				for (int k = 0; k < played.Count / 2; k++)
					room.matches.Add(new ChampMatch { round = room.round, matchNo = k + 1, topSeed = played[2 * k].winSeed, botSeed = played[2 * k + 1].winSeed });
				room.roundEnds.Add(room.startDate = RoundEnd(room));
				if (tell)
					TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_UPDATE, w =>
					{
						w.Serialize(room.round);
						w.Serialize(RemainSeconds(s, room));
						w.Serialize((byte)0);
						WriteChampMatches(w, RoundMatches(room, room.round));
						w.Serialize(room.startDate);
					});
			}
		}

		/// <summary>
		/// The sum of the overalls (Player table) of the member's lineup cards.
		/// </summary>
		static int Strength(ChampMember member)
		{
			return member.lineup.Sum(row => (Tables.Rows("Player").FirstOrDefault(x => x[0] == row[1]) ?? new int[10])[9]);
		}

		/// <summary>
		/// Seconds to the room's start, to its round's end, or in its reward stage to that stage's
		/// end: a round's time after the tournament's end, or an official's own end.
		/// </summary>
		static int RemainSeconds(Session s, ChampRoom room)
		{
			Official o = s.owner.accounts.officials.FirstOrDefault(x => x.room == room);
			DateTime end = room.state != CHAMP_STATE_REWARD ? DateTime.FromOADate(room.startDate)
				: o != null ? DateTime.FromOADate(o.times[3]) : DateTime.FromOADate(room.startDate).AddMinutes(InningOption(room.inningOption)[3]);
			return Math.Max(0, (int)Math.Ceiling((end - DateTime.Now).TotalSeconds));
		}

		/// <summary>
		/// A match is over: its score and winner, told to the room with E_CHAMP_MATCH_RESULT (the
		/// winner's place in the next round's match).
		/// </summary>
		static void EndChampMatch(Session s, ChampRoom room, ChampMatch m, short topScore, short botScore, int winSeed, bool tell)
		{
			m.state = CHAMP_MATCH_END;
			m.topScore = topScore;
			m.botScore = botScore;
			m.winSeed = winSeed;
			if (!tell)
				return;
			TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_MATCH_RESULT, w =>
			{
				w.Serialize(m.round);
				w.Serialize(m.matchNo);
				w.Serialize(winSeed);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize(Math.Max(topScore, botScore));
				w.Serialize(Math.Min(topScore, botScore));
				w.Serialize((short)0);
				w.Serialize((short)0);
				w.Serialize(m.round + 1);
				w.Serialize((m.matchNo + 1) / 2);
				w.Serialize((byte)((m.matchNo + 1) % 2));
			});
		}

		/// <summary>
		/// An event to every championship-server connection in the room.
		/// </summary>
		static void TellRoom(Session s, ChampRoom room, PROTOCOL_TYPE_CHX type, Action<PacketWriter> body)
		{
			foreach (Session o in s.owner.Sessions().Where(o => o.champRoomID == room.roomID && o.account != null))
				o.Send((ushort)type, body);
		}

		/// <summary>
		/// GProtocol.OnRead_CHAMP_MATCHINFO each: round, number, state, no draw record, seeds,
		/// scores, no records, winner.
		/// </summary>
		static void WriteChampMatches(PacketWriter w, List<ChampMatch> matches)
		{
			w.Serialize((byte)matches.Count);
			foreach (ChampMatch m in matches)
			{
				w.Serialize(m.round);
				w.Serialize(m.matchNo);
				w.Serialize(m.state);
				w.Serialize((byte)0);
				w.Serialize(m.topSeed);
				w.Serialize(m.botSeed);
				w.Serialize(m.topScore);
				w.Serialize(m.botScore);
				w.Serialize((short)0);
				w.Serialize((short)0);
				w.Serialize(m.winSeed);
			}
		}

		/// <summary>
		/// The round the member plays (or last played) in; the final's winner is one past it, as
		/// the client ranks him (Championship.Utility.GetRoundof).
		/// </summary>
		static int MemberRound(ChampRoom room, ChampMember member)
		{
			int round = room.matches.Where(m => member.seed > 0 && (m.topSeed == member.seed || m.botSeed == member.seed)).Select(m => m.round).DefaultIfEmpty(Math.Max(1, room.round)).Max();
			ChampMatch final = RoundMatches(room, MaxRound(room)).FirstOrDefault();
			return final != null && member.seed > 0 && final.winSeed == member.seed ? round + 1 : round;
		}

		/// <summary>
		/// The account's rank in a tournament over: winner, second, or the round it lost in.
		/// </summary>
		static int ChampRank(ChampRoom room, ChampMember member)
		{
			return 2 + MaxRound(room) - MemberRound(room, member);
		}

		/// <summary>
		/// The reward of a rank (item, count at 6 and 7): an official championship's winner takes
		/// its reward; a custom room's winner and second share its prize, every entrant's fee
		/// (ChampionshipCostOption: TID, align, MoneyType, fee), by ChampionshipDefine's
		/// RewardWinnerRate and RewardSecondRate (percent), as the room and its reward box show.
		/// </summary>
		static int[] RankReward(Session s, ChampRoom room, int rank)
		{
			Official o = s.owner.accounts.officials.FirstOrDefault(x => x.room == room);
			if (o != null)
				return rank == 1 ? new[] { 0, 0, 0, 0, 0, 0, o.rewardTID, o.rewardValue } : null;
			int[] cost = Tables.Rows("ChampionshipCostOption").FirstOrDefault(x => x[0] == room.costOption);
			int[] define = Tables.Rows("ChampionshipDefine").FirstOrDefault();
			if (cost == null || cost[3] <= 0 || define == null || rank > 2)
				return null;
			int rate = define[(int)(rank == 1 ? ChampionshipDefineData.RewardWinnerRate : ChampionshipDefineData.RewardSecondRate)];
			return new[] { 0, 0, 0, 0, 0, 0, cost[2] == (int)MoneyType.Cash ? ITEM_CASH : ITEM_GOLD, cost[3] * room.members.Count * rate / 100 };
		}

		/// <summary>
		/// CHX R_CHAMP_TOURNAMENT_REWARD: the ended tournament's result: room, rounds, mode, the
		/// account's rank and reward (mailed once), the room, the winner and the second with theirs.
		/// </summary>
		public static void CHX_R_CHAMP_TOURNAMENT_REWARD(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, s.champRoomID);
			ChampMember mine = room == null ? null : room.members.FirstOrDefault(m => m.accountID == s.account.accountID);
			ChampMatch final = room == null ? null : RoundMatches(room, MaxRound(room)).FirstOrDefault();
			if (mine == null || room.state != CHAMP_STATE_REWARD || final == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_TOURNAMENT_REWARD, (ReturnCode)E_NO_MATCH);
				return;
			}
			int rank = ChampRank(room, mine);
			int[] reward = RankReward(s, room, rank) ?? new int[8];
			if (!mine.rewarded && reward[6] > 0)
				MailItem(s.account, MAIL_REWARD, reward[6], reward[7]);
			mine.rewarded = true;
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_TOURNAMENT_REWARD, w =>
			{
				w.Serialize(room.roomID);
				w.Serialize(MaxRound(room));
				w.Serialize(room.officialID > 0 ? CHAMP_OFFICIAL : CHAMP_CUSTOM);
				w.Serialize((byte)rank);
				w.Serialize(0);
				w.Serialize(reward[6]);
				w.Serialize(reward[7]);
				w.Serialize(room.name);
				foreach (int seed in new[] { final.winSeed, final.winSeed == final.topSeed ? final.botSeed : final.topSeed })
				{
					ChampMember m = SeedMember(room, seed) ?? new ChampMember();
					int[] won = RankReward(s, room, seed == final.winSeed ? 1 : 2) ?? new int[8];
					WriteTournamentMember(w, s, m);
					w.Serialize(won[6]);
					w.Serialize(won[7]);
				}
			});
		}

		/// <summary>
		/// An official championship moves on with its times: when its tryout is over its best
		/// entrants by points (as many as its bracket has places) make its tournament's room, which
		/// begins at the tournament's time; the reward phase follows the tournament's end and lasts
		/// to the official's end.
		/// </summary>
		static void OfficialDue(Session s, Official o)
		{
			if (o.state == CHAMP_STATE_TRYOUT && DateTime.Now >= DateTime.FromOADate(o.times[1]))
			{
				o.state = CHAMP_STATE_TRYOUT_REWARD;
				int roomID = s.owner.accounts.champRooms.Concat(s.owner.accounts.officials.Where(x => x.room != null).Select(x => x.room)).Select(x => x.roomID).DefaultIfEmpty(0).Max() + 1;
				o.room = new ChampRoom { roomID = roomID, officialID = o.officialID, name = o.name, inningOption = o.inningOption, entryOption = o.entryOption, rosterOption = o.rosterOption, startDate = o.times[2] };
				o.room.members = o.members.OrderByDescending(m => m.points).ThenBy(m => m.joinDate).Take(1 << MaxRound(o.room))
					.Select(m => new ChampMember { accountID = m.accountID, teamTID = m.teamTID, lineup = m.lineup, joinDate = m.joinDate }).ToList();
			}
			if (o.state == CHAMP_STATE_TRYOUT_REWARD && DateTime.Now >= DateTime.FromOADate(o.times[2]))
			{
				o.state = CHAMP_STATE_TOURNAMENT;
				StartDue(s, o.room);
			}
			if (o.state == CHAMP_STATE_TOURNAMENT && o.room != null && o.room.state == CHAMP_STATE_REWARD)
				o.state = CHAMP_STATE_REWARD;
			if (o.state == CHAMP_STATE_REWARD && DateTime.Now >= DateTime.FromOADate(o.times[3]))
				o.state = CHAMP_STATE_END;
		}
		#endregion

		#region Matches
		/// <summary>
		/// The cards of a member's lineup (its own club card where it has one).
		/// </summary>
		static List<Card> ChampLineup(Account a, ChampMember member)
		{
			return member.lineup.Select(row =>
			{
				Card c = FindCard(a, row[0]);
				return new Card { uid = row[0], tid = row[1], position = (byte)row[2], lineupIndex = (byte)row[3], exp = c == null ? 0 : c.exp, condition = c == null ? 1 : c.condition, training = c == null ? new int[21] : c.training, skills = c == null ? new int[3] : c.skills };
			}).ToList();
		}

		/// <summary>
		/// A match of the account's championship entry against another entry, the account on the
		/// side given (0 away): the entries' teams and lineups, the room's innings, the home
		/// team's stadium, the championship's form of the entry.
		/// </summary>
		static NetMatch ChampNetMatch(Session s, int inningOption, ChampMember mine, ChampMember theirs, byte side)
		{
			Account opponent = s.owner.accounts.Find(theirs.accountID) ?? new Account();
			NetMatch m = new NetMatch { mode = MATCHING_MODE.CHAMPIONSHDIP, opponent = opponent, side = side, rule = (byte)InningOption(inningOption)[2], writeEnter = WriteChampEnter };
			m.teams[side] = ChampTeam(s.account, mine);
			m.teams[1 - side] = ChampTeam(opponent, theirs);
			m.stadiumTID = StadiumOf(s, m.teams[1].teamTID);
			return m;
		}

		static NetTeam ChampTeam(Account a, ChampMember member)
		{
			List<Card> lineup = ChampLineup(a, member);
			return new NetTeam { userID = a.accountID, name = a.name, teamTID = member.teamTID, uniformTID = ItemTID(a, a.uniformUID), emblemTID = a.emblemTID, lineup = lineup, starter = Starter(lineup) };
		}

		/// <summary>
		/// GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP: kind, mode, innings, play type,
		/// stadium, weather and time, the starting inning; each side's account, name, team,
		/// uniform, no equipment, emblem, starter; both player lists (with growth), no changes or
		/// season records, the accounts' staff, no recent games, play pattern or situation.
		/// </summary>
		static void WriteChampEnter(PacketWriter w, NetMatch m)
		{
			WriteEnterHeader(w, m);
			WriteEnterTeams(w, m);
			for (int i = 0; i < 6; i++)
				w.Serialize((byte)0);
			foreach (NetTeam team in m.teams)
				WriteMatchStaff(w, (m.game.owner.accounts.Find(team.userID) ?? new Account()).staff);
			for (int i = 0; i < 5; i++)
				w.Serialize((byte)0);
		}

		/// <summary>
		/// The account's match of the round, when it waits with both places taken, begins and the
		/// account is told with E_MATCH_MATCHING_CHAMP (the match, its seeds, the room's address).
		/// </summary>
		static void StartChampMatch(Session s, ChampRoom room, ChampMember mine)
		{
			ChampMatch cm = RoundMatches(room, room.round).FirstOrDefault(x => x.state == CHAMP_MATCH_WAIT && x.topSeed > 0 && x.botSeed > 0 && (x.topSeed == mine.seed || x.botSeed == mine.seed));
			if (cm == null)
				return;
			cm.state = CHAMP_MATCH_PLAYING;
			NetMatch m = OpenChampMatch(s, room, cm, mine);
			s.Send((ushort)PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP, w =>
			{
				w.Serialize((uint)m.gameNo);
				w.Serialize(cm.topSeed);
				w.Serialize(cm.botSeed);
				w.SerializeA(s.owner.address);
				w.Serialize((short)s.owner.port);
			});
		}

		/// <summary>
		/// The match room keeps a tournament match of the account (the top seed away); the
		/// account's game-server connection takes its end.
		/// </summary>
		static NetMatch OpenChampMatch(Session s, ChampRoom room, ChampMatch cm, ChampMember mine)
		{
			bool top = cm.topSeed == mine.seed;
			NetMatch m = ChampNetMatch(s, room.inningOption, mine, SeedMember(room, top ? cm.botSeed : cm.topSeed), (byte)(top ? 0 : 1));
			m.onEnd = x => EndCustomMatch(x, room, cm);
			OpenNetMatch(s.owner.Sessions().First(o => o.account == s.account), m);
			return m;
		}

		/// <summary>
		/// A tournament match over (a draw goes to the side its tie-break names, see TieBreakHome):
		/// the account's reward with E_NETWORKMATCH_MATCH_END_CHAMP, the room told, the round moved
		/// on.
		/// </summary>
		static void EndCustomMatch(NetMatch m, ChampRoom room, ChampMatch cm)
		{
			short topScore = (short)m.Runs(0), botScore = (short)m.Runs(1);
			int winSeed = topScore > botScore ? cm.topSeed : topScore < botScore ? cm.botSeed
				: TieBreakHome(m) ? cm.botSeed : cm.topSeed;
			int exp, gold;
			PayMatch(m.game, m.game.account, MainMenuEntryUI.Contents.EventMatch, m.result, true, out exp, out gold);
			m.game.Event(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP, w =>
			{
				WriteMatchReward(w, exp, gold);
				w.Serialize((long)m.game.account.exp);
			});
			EndChampMatch(m.game, room, cm, topScore, botScore, winSeed, true);
			PlayRound(m.game, room, true);
		}

		/// <summary>
		/// A drawn match's tie-break, as the client's box (MatchResultChampUI) rules it from the
		/// reported situations: home runs, then hits, then strikeouts of each half (top away, bottom
		/// home); the home side only with the larger count at the last stage compared.
		/// </summary>
		static bool TieBreakHome(NetMatch m)
		{
			int away = 0, home = 0;
			foreach (Match.GameSituationType[] stage in new[] { new[] { Match.GameSituationType.HR },
				new[] { Match.GameSituationType.HIT, Match.GameSituationType.HIT_2B, Match.GameSituationType.HIT_3B, Match.GameSituationType.HR }, new[] { Match.GameSituationType.SO } })
			{
				away = m.situations.Count(x => x[2] == 0 && stage.Contains((Match.GameSituationType)x[3]));
				home = m.situations.Count(x => x[2] == 1 && stage.Contains((Match.GameSituationType)x[3]));
				if (away != home)
					break;
			}
			return away < home;
		}
		#endregion

		#region Tryout
		/// <summary>
		/// The tryout opponent: another entrant of the official championship, else another
		/// account's latest championship entry.
		/// </summary>
		static ChampMember TryoutOpponent(Session s, Official o)
		{
			return o.members.FirstOrDefault(m => m.accountID != s.account.accountID)
				?? s.owner.accounts.all.Where(a => a != s.account).Select(a => MemberOf(s, a)).FirstOrDefault(m => m != null);
		}

		/// <summary>
		/// A tryout match begins against the opponent's entry, the account away; its end counts in
		/// the account's record.
		/// </summary>
		static void StartTryoutMatch(Session s, Official o, ChampMember opponent)
		{
			ChampMember mine = o.members.First(x => x.accountID == s.account.accountID);
			NetMatch m = ChampNetMatch(s, o.inningOption, mine, opponent, 0);
			m.onEnd = x => EndTryoutMatch(x, mine);
			BeginNetMatch(s, m);
		}

		/// <summary>
		/// A tryout match over: the record and points (win, draw) of the account; the reward (with
		/// the points gained), exp and points with E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY.
		/// </summary>
		static void EndTryoutMatch(NetMatch m, ChampMember mine)
		{
			Session s = m.game;
			byte result = m.result;
			if (result == 0)
				mine.win++;
			else if (result == 1)
				mine.lose++;
			else
				mine.draw++;
			int points = result == 0 ? TRYOUT_WIN_POINT : result == 2 ? TRYOUT_DRAW_POINT : 0;
			mine.points += points;
			int exp, gold;
			PayMatch(s, s.account, MainMenuEntryUI.Contents.EventMatch, result, true, out exp, out gold);
			s.Event(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY, w =>
			{
				WriteMatchReward(w, exp, gold, points);
				w.Serialize((long)s.account.exp);
				w.Serialize(mine.points);
			});
		}

		/// <summary>
		/// The account's rank by tryout points among the entrants (1 the most).
		/// </summary>
		static int TryoutRank(Official o, ChampMember mine)
		{
			return 1 + o.members.Count(m => m.points > mine.points);
		}
		#endregion
	}
}
