// Stand-in for the game server: championships: custom rooms (made, listed, joined, lineups), the championship server's room requests, official championships (the seeded ones: entered, tryout info and record); their matches in Handlers.ChampMatch.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NO_CHAMP_ROOM = 60002;		// the code the client takes for a room that is gone
		const ushort E_CHAMP_PASSWORD = 10361;
		const ushort E_NO_OFFICIAL = 10362;

		const byte CHAMP_CUSTOM = 1;			// Championship.ChampMode
		const byte CHAMP_STATE_WAIT = 1;		// Championship.ChampState
		const int CHAMP_START_MINUTES = 30;		// a new room starts this long after it is made

		#region Lobby
		/// <summary>
		/// R_CHAMP_DEFAULT_LIST(int start from 1, int count): the custom rooms whose tournament is not
		/// over, from start.
		/// </summary>
		public static void R_CHAMP_DEFAULT_LIST(Session s, PacketRead r)
		{
			int start = r.ReadInt32();
			int count = r.ReadInt32();
			List<ChampRoom> rooms = s.owner.accounts.champRooms.Where(x => x.state < CHAMP_STATE_REWARD).ToList();
			s.Answer(PROTOCOL_TYPE.A_CHAMP_DEFAULT_LIST, w =>
			{
				w.Serialize(start);
				w.Serialize(rooms.Count);
				w.Serialize(count);
				WriteRooms(w, s, rooms.Skip(Math.Max(0, start - 1)).Take(count).ToList());
			});
		}

		/// <summary>
		/// R_CHAMP_SEARCH(int start, int count, int roster, inning, entry, cost option; 0 any):
		/// the rooms with those options whose tournament is not over.
		/// </summary>
		public static void R_CHAMP_SEARCH(Session s, PacketRead r)
		{
			int start = r.ReadInt32();
			int count = r.ReadInt32();
			int roster = r.ReadInt32();
			int inning = r.ReadInt32();
			int entry = r.ReadInt32();
			int cost = r.ReadInt32();
			List<ChampRoom> rooms = s.owner.accounts.champRooms.Where(x => x.state < CHAMP_STATE_REWARD && (roster == 0 || x.rosterOption == roster)
				&& (inning == 0 || x.inningOption == inning) && (entry == 0 || x.entryOption == entry) && (cost == 0 || x.costOption == cost)).ToList();
			s.Answer(PROTOCOL_TYPE.A_CHAMP_SEARCH, w =>
			{
				w.Serialize(start);
				w.Serialize(rooms.Count);
				w.Serialize(count);
				w.Serialize(roster);
				w.Serialize(inning);
				w.Serialize(entry);
				w.Serialize(cost);
				WriteRooms(w, s, rooms.Skip(Math.Max(0, start - 1)).Take(count).ToList());
			});
		}

		static void WriteRooms(PacketWriter w, Session s, List<ChampRoom> rooms)
		{
			w.Serialize((byte)rooms.Count);
			foreach (ChampRoom room in rooms)
				WriteRoom(w, s, room);
		}

		/// <summary>
		/// GProtocol.OnRead_CHAMP_CUSTOMROOM: room, mode, state, name, round, members, secret,
		/// password, the manager, the four options, the seconds left (see RemainSeconds).
		/// </summary>
		static void WriteRoom(PacketWriter w, Session s, ChampRoom room)
		{
			w.Serialize(room.roomID);
			w.Serialize(room.officialID > 0 ? CHAMP_OFFICIAL : CHAMP_CUSTOM);
			w.Serialize(room.state);
			w.Serialize(room.name);
			w.Serialize(Math.Max(1, room.round));
			w.Serialize(room.members.Count);
			w.Serialize((byte)(room.secret ? 1 : 0));
			w.Serialize(room.password);
			WriteChampMember(w, s.owner.accounts.Find(room.managerID) ?? new Account());
			w.Serialize(room.inningOption);
			w.Serialize(room.entryOption);
			w.Serialize(room.costOption);
			w.Serialize(room.rosterOption);
			w.Serialize(RemainSeconds(s, room));
		}

		/// <summary>
		/// GProtocol.OnRead_CHAMP_MEMBERINFO: ID, division, name, emblem, skin, exp.
		/// </summary>
		static void WriteChampMember(PacketWriter w, Account a)
		{
			w.Serialize(a.accountID);
			w.Serialize((byte)0);
			w.Serialize(a.name);
			w.Serialize(a.emblemTID);
			w.Serialize(a.skinTID);
			w.Serialize((long)a.exp);
		}

		/// <summary>
		/// GProtocol.OnRead_CHAMP_TOURNAMENT_MEMBER: the member, online, seconds since login (0),
		/// join date.
		/// </summary>
		static void WriteTournamentMember(PacketWriter w, Session s, ChampMember member)
		{
			Account a = s.owner.accounts.Find(member.accountID) ?? new Account();
			WriteChampMember(w, a);
			w.Serialize((byte)(IsOnline(s, a) ? 1 : 0));
			w.Serialize(0);
			w.Serialize(member.joinDate);
		}

		/// <summary>
		/// R_CHAMP_JOININFO(int room): the room and its members.
		/// </summary>
		public static void R_CHAMP_JOININFO(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, r.ReadInt32());
			if (room == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_JOININFO, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_CHAMP_JOININFO, w =>
			{
				WriteRoom(w, s, room);
				w.Serialize((byte)room.members.Count);
				foreach (ChampMember m in room.members)
					WriteTournamentMember(w, s, m);
			});
		}

		/// <summary>
		/// R_CHAMP_CREATE(name, byte secret, int password, int inning, entry, cost, roster option,
		/// int team, lineup): a room managed by the account, who joins it first and pays its entry
		/// fee. Answer: room, not a tryout, points, gold, cash.
		/// </summary>
		public static void R_CHAMP_CREATE(Session s, PacketRead r)
		{
			List<ChampRoom> rooms = s.owner.accounts.champRooms;
			ChampRoom room = new ChampRoom
			{
				roomID = rooms.Count == 0 ? 1 : rooms.Max(x => x.roomID) + 1,
				name = r.ReadString(),
				secret = r.ReadByte() != 0,
				password = r.ReadInt32(),
				inningOption = r.ReadInt32(),
				entryOption = r.ReadInt32(),
				costOption = r.ReadInt32(),
				rosterOption = r.ReadInt32(),
				managerID = s.account.accountID,
				state = CHAMP_STATE_WAIT,
				startDate = DateTime.Now.AddMinutes(CHAMP_START_MINUTES).ToOADate(),
			};
			if (!PayEntryFee(s.account, room))
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_CREATE, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			room.members.Add(ReadMember(s, r));
			rooms.Add(room);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_CREATE, w => WriteJoined(w, s.account, room));
		}

		/// <summary>
		/// R_CHAMP_JOIN(int room, int password, int team, lineup): the account joins (once) and pays
		/// the entry fee, told to those in the room (E_CHAMP_JOIN); a secret room wants its password.
		/// </summary>
		public static void R_CHAMP_JOIN(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, r.ReadInt32());
			int password = r.ReadInt32();
			if (room == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_JOIN, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			if (room.secret && room.password != password)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_JOIN, (ReturnCode)E_CHAMP_PASSWORD);
				return;
			}
			ChampMember member = ReadMember(s, r);
			bool joined = room.members.Any(m => m.accountID == member.accountID);
			if (!joined && !PayEntryFee(s.account, room))
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_JOIN, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			// A member entering again keeps his place once the tournament has begun.
			bool added = !joined || room.state == CHAMP_STATE_WAIT;
			if (added)
			{
				room.members.RemoveAll(m => m.accountID == member.accountID);
				room.members.Add(member);
			}
			s.Answer(PROTOCOL_TYPE.A_CHAMP_JOIN, w => WriteJoined(w, s.account, room));
			if (added)
				TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_JOIN, w => WriteTournamentMember(w, s, member));
		}

		/// <summary>
		/// The fee of the room's cost option (ChampionshipCostOption: TID, align, MoneyType, fee);
		/// false, and nothing paid, when the account has too little.
		/// </summary>
		static bool PayEntryFee(Account a, ChampRoom room)
		{
			int[] cost = Tables.Rows("ChampionshipCostOption").FirstOrDefault(x => x[0] == room.costOption);
			return cost == null || cost[3] <= 0 || Pay(a, ((MoneyType)cost[2]).ToString(), cost[3]);
		}

		static void WriteJoined(PacketWriter w, Account a, ChampRoom room)
		{
			w.Serialize(room.roomID);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(a.gold);
			w.Serialize(a.cash);
		}

		/// <summary>
		/// int team, byte count, then card UID, card TID, byte position, byte slot each.
		/// </summary>
		static ChampMember ReadMember(Session s, PacketRead r)
		{
			ChampMember member = new ChampMember { accountID = s.account.accountID, teamTID = r.ReadInt32(), joinDate = DateTime.Now.ToOADate() };
			member.lineup = ReadChampLineup(r);
			return member;
		}

		static List<int[]> ReadChampLineup(PacketRead r)
		{
			int count = r.ReadByte();
			List<int[]> lineup = new List<int[]>();
			for (int i = 0; i < count; i++)
				lineup.Add(new[] { r.ReadInt32(), r.ReadInt32(), r.ReadByte(), r.ReadByte() });
			return lineup;
		}

		/// <summary>
		/// R_CHAMP_PASSWORD_CHECK(int room, int password): answered with both when they match.
		/// </summary>
		public static void R_CHAMP_PASSWORD_CHECK(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			int password = r.ReadInt32();
			ChampRoom room = FindRoom(s, id);
			if (room == null || (room.secret && room.password != password))
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_PASSWORD_CHECK, (ReturnCode)(room == null ? E_NO_CHAMP_ROOM : E_CHAMP_PASSWORD));
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PASSWORD_CHECK, w =>
			{
				w.Serialize(id);
				w.Serialize(password);
			});
		}

		/// <summary>
		/// R_CHAMP_SECRET_CHECK(int room): whether it wants a password.
		/// </summary>
		public static void R_CHAMP_SECRET_CHECK(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			ChampRoom room = FindRoom(s, id);
			if (room == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_SECRET_CHECK, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_CHAMP_SECRET_CHECK, w =>
			{
				w.Serialize(id);
				w.Serialize((byte)(room.secret ? 1 : 0));
			});
		}

		static ChampRoom FindRoom(Session s, int roomID)
		{
			return s.owner.accounts.champRooms.FirstOrDefault(x => x.roomID == roomID)
				?? s.owner.accounts.officials.Select(o => o.room).FirstOrDefault(x => x != null && x.roomID == roomID);
		}
		#endregion

		#region Lineup
		/// <summary>
		/// R_CHAMP_USER_LINEUP_INFO(int account): that account's entry in its room: the member,
		/// online, login seconds, then its team (see WriteChampTeam).
		/// </summary>
		public static void R_CHAMP_USER_LINEUP_INFO(Session s, PacketRead r)
		{
			Account a = s.owner.accounts.Find(r.ReadInt32()) ?? s.account;
			ChampMember member = MemberOf(s, a);
			if (member == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO, w =>
			{
				WriteChampMember(w, a);
				w.Serialize((byte)(IsOnline(s, a) ? 1 : 0));
				w.Serialize(0);
				WriteChampTeam(w, a, member);
			});
		}

		/// <summary>
		/// R_CHAMP_LINEUP_UPDATE(int team, lineup): the account's entry takes the new lineup.
		/// </summary>
		public static void R_CHAMP_LINEUP_UPDATE(Session s, PacketRead r)
		{
			int teamTID = r.ReadInt32();
			List<int[]> lineup = ReadChampLineup(r);
			ChampMember member = MemberOf(s, s.account);
			if (member == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_LINEUP_UPDATE, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			member.teamTID = teamTID;
			member.lineup = lineup;
			s.Answer(PROTOCOL_TYPE.A_CHAMP_LINEUP_UPDATE, w => WriteChampTeam(w, s.account, member));
		}

		/// <summary>
		/// Team, uniform and patch (TID, durability, end), the lineup (card TID, condition TID,
		/// condition, position, slot, training, skills from the club card of that UID), staff.
		/// </summary>
		static void WriteChampTeam(PacketWriter w, Account a, ChampMember member)
		{
			w.Serialize(member.teamTID);
			w.Serialize(ItemTID(a, a.uniformUID));
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(ItemTID(a, a.patchUID));
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize((byte)member.lineup.Count);
			foreach (int[] row in member.lineup)
			{
				Card c = FindCard(a, row[0]) ?? new Card { tid = row[1] };
				w.Serialize(row[1]);
				w.Serialize(c.condition);
				w.Serialize((byte)0);
				w.Serialize((byte)row[2]);
				w.Serialize((byte)row[3]);
				WriteTraining(w, c);
				WriteSkills(w, c);
			}
			w.Serialize((byte)a.staff.Count);
			foreach (Staff st in a.staff)
			{
				w.Serialize(st.type);
				w.Serialize(st.tid);
				w.Serialize(st.grade);
				w.Serialize(st.applied);
			}
		}

		/// <summary>
		/// R_CHAMP_LINEUP_POSITION_SWAP(card TIDs, positions, slots of two lineup cards): they
		/// trade positions. Answer: the cards with their new positions and slots.
		/// </summary>
		public static void R_CHAMP_LINEUP_POSITION_SWAP(Session s, PacketRead r)
		{
			ChampLineupSwap(s, r, PROTOCOL_TYPE.A_CHAMP_LINEUP_POSITION_SWAP, false);
		}

		/// <summary>
		/// R_CHAMP_LINEUP_SWAP: two lineup cards trade slot and position.
		/// </summary>
		public static void R_CHAMP_LINEUP_SWAP(Session s, PacketRead r)
		{
			ChampLineupSwap(s, r, PROTOCOL_TYPE.A_CHAMP_LINEUP_SWAP, true);
		}

		static void ChampLineupSwap(Session s, PacketRead r, PROTOCOL_TYPE answer, bool slots)
		{
			int srcTID = r.ReadInt32();
			int dstTID = r.ReadInt32();
			r.ReadBytes(4);
			ChampMember member = MemberOf(s, s.account);
			int[] src = member == null ? null : member.lineup.FirstOrDefault(x => x[1] == srcTID);
			int[] dst = member == null ? null : member.lineup.FirstOrDefault(x => x[1] == dstTID);
			if (src == null || dst == null)
			{
				s.Answer(answer, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			int position = src[2];
			src[2] = dst[2];
			dst[2] = position;
			if (slots)
			{
				int slot = src[3];
				src[3] = dst[3];
				dst[3] = slot;
			}
			s.Answer(answer, w =>
			{
				w.Serialize(srcTID);
				w.Serialize(dstTID);
				w.Serialize((byte)src[2]);
				w.Serialize((byte)dst[2]);
				w.Serialize((byte)src[3]);
				w.Serialize((byte)dst[3]);
			});
		}

		/// <summary>
		/// The account's entry in the latest room or official championship it joined.
		/// </summary>
		static ChampMember MemberOf(Session s, Account a)
		{
			return s.owner.accounts.champRooms.SelectMany(x => x.members).Concat(s.owner.accounts.officials.SelectMany(x => x.members))
				.Where(m => m.accountID == a.accountID).OrderBy(m => m.joinDate).LastOrDefault();
		}
		#endregion

		#region Championship Server
		/// <summary>
		/// CHX R_CHAMP_INFO: the room the connection joined (its tournament begun when due):
		/// result, room, its members (seed, round, an official's tryout points and rank, ready,
		/// match over), the bracket's matches, the end of each round begun, the rank rewards, the
		/// account's team, tryout counts, no limits.
		/// </summary>
		public static void CHX_R_CHAMP_INFO(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, s.champRoomID);
			if (room != null)
				StartDue(s, room);
			ChampMember mine = room == null ? null : room.members.FirstOrDefault(m => m.accountID == s.account.accountID);
			if (mine == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_INFO, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			Account a = s.account;
			Official o = s.owner.accounts.officials.FirstOrDefault(x => x.room == room);
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_INFO, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(room.roomID);
				WriteRoom(w, s, room);
				w.Serialize((byte)room.members.Count);
				for (int i = 0; i < room.members.Count; i++)
				{
					WriteTournamentMember(w, s, room.members[i]);
					w.Serialize(room.members[i].seed);
					w.Serialize(MemberRound(room, room.members[i]));
					ChampMember entrant = o == null ? null : o.members.FirstOrDefault(m => m.accountID == room.members[i].accountID);
					w.Serialize(entrant == null ? 0 : entrant.points);
					w.Serialize(entrant == null ? 0 : TryoutRank(o, entrant));
					w.Serialize((byte)(room.members[i].ready ? 1 : 0));
					w.Serialize((byte)0);
				}
				WriteChampMatches(w, room.matches);
				w.Serialize((byte)room.roundEnds.Count);
				for (int k = 0; k < room.roundEnds.Count; k++)
				{
					w.Serialize(k + 1);
					w.Serialize(room.roundEnds[k]);
				}
				List<int[]> rewards = new[] { 1, 2, 3 }.Select(rank => RankReward(s, room, rank)).Where(x => x != null).ToList();
				w.Serialize((byte)rewards.Count);
				foreach (int[] reward in rewards)
				{
					w.Serialize((byte)(reward[5] + 1));
					w.Serialize(reward[6]);
					w.Serialize(reward[7]);
				}
				w.Serialize(mine.teamTID);
				w.Serialize((byte)mine.lineup.Count);
				foreach (int[] row in mine.lineup)
				{
					Card c = FindCard(a, row[0]) ?? new Card { tid = row[1] };
					w.Serialize(row[1]);
					w.Serialize(c.condition);
					w.Serialize((byte)0);
					w.Serialize((byte)row[3]);
					w.Serialize((byte)row[2]);
					WriteTraining(w, c);
					WriteSkills(w, c);
				}
				w.Serialize(ItemTID(a, a.uniformUID));
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(ItemTID(a, a.patchUID));
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)a.staff.Count);
				foreach (Staff st in a.staff)
				{
					w.Serialize(st.type);
					w.Serialize(st.tid);
					w.Serialize(st.grade);
					w.Serialize(st.applied);
				}
				w.Serialize(room.members.Count);
				w.Serialize(room.members.Count);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// CHX R_CHAMP_STARTTIME_REDUCTION: the manager brings the start forward to now, told to the
		/// room (E_CHAMP_STARTTIME_REDUCTION, no seconds left), and the tournament begins (see
		/// StartDue); anyone else gets a wrong-status answer.
		/// </summary>
		public static void CHX_R_CHAMP_STARTTIME_REDUCTION(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, s.champRoomID);
			if (room == null || room.managerID != s.account.accountID)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_STARTTIME_REDUCTION, room == null ? (ReturnCode)E_NO_CHAMP_ROOM : ReturnCode.S_CHAMP_STATUS_WRONG);
				return;
			}
			room.startDate = DateTime.Now.ToOADate();
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_STARTTIME_REDUCTION);
			TellRoom(s, room, PROTOCOL_TYPE_CHX.E_CHAMP_STARTTIME_REDUCTION, w => w.Serialize(0));
			StartDue(s, room);
		}

		/// <summary>
		/// CHX R_CHAMP_QUIT: the account leaves the room (the room closes when the manager or the
		/// last member leaves). Answer: no reward item.
		/// </summary>
		public static void CHX_R_CHAMP_QUIT(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, s.champRoomID);
			if (room == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_QUIT, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			room.members.RemoveAll(m => m.accountID == s.account.accountID);
			if (room.members.Count == 0 || room.managerID == s.account.accountID)
				s.owner.accounts.champRooms.Remove(room);
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_QUIT, w =>
			{
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// CHX R_CHAMP_MATCH_START(byte ready): the ready flag. Answer: ready, no bye, no match
		/// server; a ready account whose match of the round waits is paired at once (see
		/// StartChampMatch).
		/// </summary>
		public static void CHX_R_CHAMP_MATCH_START(Session s, PacketRead r)
		{
			byte ready = r.ReadByte();
			ChampRoom room = FindRoom(s, s.champRoomID);
			ChampMember mine = room == null ? null : room.members.FirstOrDefault(m => m.accountID == s.account.accountID);
			if (mine == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START, (ReturnCode)E_NO_CHAMP_ROOM);
				return;
			}
			mine.ready = ready != 0;
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START, w =>
			{
				w.Serialize(ready);
				w.Serialize((byte)0);
				w.Serialize(0u);
				w.SerializeA("");
				w.Serialize((short)0);
			});
			if (mine.ready && room.state == CHAMP_STATE_TOURNAMENT)
				StartChampMatch(s, room, mine);
		}

		/// <summary>
		/// CHX R_CHAMP_MATCH_CONTINUE: the account's match of the round, left before its end, is
		/// played again from its start. Answer: the match, the room's address.
		/// </summary>
		public static void CHX_R_CHAMP_MATCH_CONTINUE(Session s, PacketRead r)
		{
			ChampRoom room = FindRoom(s, s.champRoomID);
			ChampMember mine = room == null ? null : room.members.FirstOrDefault(m => m.accountID == s.account.accountID);
			ChampMatch cm = mine == null ? null : RoundMatches(room, room.round).FirstOrDefault(x => x.state == CHAMP_MATCH_PLAYING && (x.topSeed == mine.seed || x.botSeed == mine.seed));
			if (cm == null)
			{
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
				return;
			}
			NetMatch m = OpenChampMatch(s, room, cm, mine);
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_CONTINUE, w =>
			{
				w.Serialize((uint)m.gameNo);
				w.SerializeA(s.owner.address);
				w.Serialize((short)s.owner.port);
			});
		}

		/// <summary>
		/// CHX R_CHAMP_INVITE(int friend): the invited friend, whose client never joins, enters the
		/// waiting room at once with his latest championship entry (as a friendly match pairs him),
		/// and a room past its start time begins; the friend named.
		/// </summary>
		public static void CHX_R_CHAMP_INVITE(Session s, PacketRead r)
		{
			int friend = r.ReadInt32();
			ChampRoom room = FindRoom(s, s.champRoomID);
			Account a = s.owner.accounts.Find(friend);
			ChampMember entry = a == null ? null : MemberOf(s, a);
			if (room != null && entry != null && room.state == CHAMP_STATE_WAIT && room.members.Count < 1 << MaxRound(room) && !room.members.Any(m => m.accountID == friend))
				room.members.Add(entry = new ChampMember { accountID = friend, teamTID = entry.teamTID, lineup = entry.lineup, joinDate = DateTime.Now.ToOADate() });
			else
				entry = null;
			s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_INVITE, w => w.Serialize(friend));
			if (entry == null)
				return;
			s.Send((ushort)PROTOCOL_TYPE_CHX.E_CHAMP_JOIN, w => WriteTournamentMember(w, s, entry));
			StartDue(s, room);
		}

		/// <summary>
		/// CHX R_CHAMP_TEST(byte type): the cheat tool's test actions (destroy, start, update, win,
		/// lose) are not kept here: a room with fewer than two members is below the minimum, any
		/// other gets the mismatch answer.
		/// </summary>
		public static void CHX_R_CHAMP_TEST(Session s, PacketRead r)
		{
			r.ReadByte();
			ChampRoom room = FindRoom(s, s.champRoomID);
			if (room == null)
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_TEST, ReturnCode.S_CHAMP_STATUS_WRONG);
			else
				s.Answer(PROTOCOL_TYPE_CHX.A_CHAMP_TEST, room.members.Count < 2 ? ReturnCode.S_CHAMP_BELOW_MINIMUM : ReturnCode.S_CHAMP_MATCH_MISS_MATCH);
		}
		#endregion

		#region Official
		/// <summary>
		/// R_CHAMP_OFFICIAL_ENTER: the official championship the account entered: its tournament
		/// room once begun when the account plays in it, its tryout ID, whether its matches are
		/// open to the account, its state (None when it entered none).
		/// </summary>
		public static void R_CHAMP_OFFICIAL_ENTER(Session s, PacketRead r)
		{
			Official o = OfficialOf(s);
			ChampRoom room = o == null || o.state < CHAMP_STATE_TOURNAMENT ? null : o.room;
			bool entrant = room != null && room.members.Any(m => m.accountID == s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_ENTER, w =>
			{
				w.Serialize(entrant ? room.roomID : 0);
				w.Serialize(o == null ? 0 : o.officialID);
				w.Serialize((byte)(entrant ? 1 : 0));
				w.Serialize(o == null ? (byte)0 : o.state);
			});
		}

		/// <summary>
		/// R_CHAMP_OFFICIAL_JOIN(int official, int team, lineup): the account enters (once) and
		/// pays the fee. Answer: the official, no reward item, gold, cash, mileage.
		/// </summary>
		public static void R_CHAMP_OFFICIAL_JOIN(Session s, PacketRead r)
		{
			int officialID = r.ReadInt32();
			Official o = s.owner.accounts.officials.FirstOrDefault(x => x.officialID == officialID);
			if (o == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_JOIN, (ReturnCode)E_NO_OFFICIAL);
				return;
			}
			ChampMember member = ReadMember(s, r);
			if (!o.members.Any(m => m.accountID == member.accountID) && o.fee > 0 && !Pay(s.account, ((MoneyType)o.feeType).ToString(), o.fee))
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_JOIN, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			o.members.RemoveAll(m => m.accountID == member.accountID);
			o.members.Add(member);
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_JOIN, w =>
			{
				w.Serialize(o.officialID);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
			});
		}

		static Official OfficialOf(Session s)
		{
			Official o = s.owner.accounts.officials.FirstOrDefault(x => x.members.Any(m => m.accountID == s.account.accountID));
			if (o != null)
				OfficialDue(s, o);
			return o;
		}

		public static void R_CHAMP_OFFICIAL_REWARD_INFO(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHAMP_OFFICIAL_REWARD_INFO, w => w.Serialize((byte)0));
		}

		/// <summary>
		/// R_CHAMP_PRELIMINARY_INFO(int count): the tryout of the official the account entered:
		/// no match playing, the account's record (wins, draws, losses), points (see
		/// WriteTryoutPoints), rank, no reward taken, the entrants as players counted, the
		/// official, then no ranked members listed.
		/// </summary>
		public static void R_CHAMP_PRELIMINARY_INFO(Session s, PacketRead r)
		{
			r.ReadInt32();
			Official o = OfficialOf(s);
			if (o == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO, (ReturnCode)E_NO_OFFICIAL);
				return;
			}
			ChampMember mine = o.members.First(m => m.accountID == s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(mine.win);
				w.Serialize(mine.draw);
				w.Serialize(mine.lose);
				WriteTryoutPoints(w, o, mine);
				w.Serialize(TryoutRank(o, mine));
				w.Serialize((byte)0);
				w.Serialize(o.members.Count);
				WriteOfficial(w, o);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_CHAMP_PRELIMINARY_RESULT: once the tryout is over: whether the account plays in the
		/// tournament, the championship, its rank, points and record, no reward item.
		/// </summary>
		public static void R_CHAMP_PRELIMINARY_RESULT(Session s, PacketRead r)
		{
			Official o = OfficialOf(s);
			if (o == null || o.room == null)
			{
				s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_RESULT, (ReturnCode)E_NO_OFFICIAL);
				return;
			}
			ChampMember mine = o.members.First(m => m.accountID == s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_RESULT, w =>
			{
				w.Serialize((byte)(o.room.members.Any(m => m.accountID == mine.accountID) ? 1 : 0));
				w.Serialize(o.name);
				w.Serialize(TryoutRank(o, mine));
				w.Serialize(0);
				w.Serialize(mine.points);
				w.Serialize(mine.win);
				w.Serialize(mine.draw);
				w.Serialize(mine.lose);
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// R_CHAMP_PRELIMINARY_INFO_RANK_TOP(int official, int 1, int count) / _RANK_MY(int official,
		/// int count): the account's tryout (0, points as in R_CHAMP_PRELIMINARY_INFO, rank, wins,
		/// draws, losses), then count entrants by points (GProtocol.OnRead_CHAMP_TRYOUT_MEMBER: the
		/// member, points, rank, record): the first ones, or those around the account.
		/// </summary>
		public static void R_CHAMP_PRELIMINARY_INFO_RANK_TOP(Session s, PacketRead r)
		{
			int officialID = r.ReadInt32();
			r.ReadInt32();
			AnswerTryoutRanks(s, PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO_RANK_TOP, officialID, r.ReadInt32(), false);
		}

		public static void R_CHAMP_PRELIMINARY_INFO_RANK_MY(Session s, PacketRead r)
		{
			int officialID = r.ReadInt32();
			AnswerTryoutRanks(s, PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO_RANK_MY, officialID, r.ReadInt32(), true);
		}

		static void AnswerTryoutRanks(Session s, PROTOCOL_TYPE answer, int officialID, int count, bool around)
		{
			Official o = OfficialOf(s);
			if (o == null || o.officialID != officialID)
			{
				s.Answer(answer, (ReturnCode)E_NO_OFFICIAL);
				return;
			}
			List<ChampMember> ranked = o.members.OrderByDescending(m => m.points).ThenBy(m => m.joinDate).ToList();
			ChampMember mine = ranked.First(m => m.accountID == s.account.accountID);
			int from = around ? Math.Max(0, Math.Min(ranked.IndexOf(mine) - count / 2, ranked.Count - count)) : 0;
			s.Answer(answer, w =>
			{
				w.Serialize(0);
				WriteTryoutPoints(w, o, mine);
				w.Serialize(TryoutRank(o, mine));
				w.Serialize(mine.win);
				w.Serialize(mine.draw);
				w.Serialize(mine.lose);
				List<ChampMember> rows = ranked.Skip(from).Take(count).ToList();
				w.Serialize((byte)rows.Count);
				foreach (ChampMember m in rows)
				{
					WriteChampMember(w, s.owner.accounts.Find(m.accountID) ?? new Account());
					w.Serialize(m.points);
					w.Serialize(TryoutRank(o, m));
					w.Serialize(m.win);
					w.Serialize(m.draw);
					w.Serialize(m.lose);
				}
			});
		}

		/// <summary>
		/// The points of the last entrant its tournament would take (0 while fewer have entered),
		/// then the account's: the client keeps the second as the account's points.
		/// </summary>
		static void WriteTryoutPoints(PacketWriter w, Official o, ChampMember mine)
		{
			int places = 1 << MaxRound(new ChampRoom { entryOption = o.entryOption });
			w.Serialize(o.members.Select(m => m.points).OrderByDescending(x => x).Skip(places - 1).FirstOrDefault());
			w.Serialize(mine.points);
		}

		/// <summary>
		/// R_CHAMP_PRELIMINARY_MATCH_COUNT: the account's tryout wins, draws, losses.
		/// </summary>
		public static void R_CHAMP_PRELIMINARY_MATCH_COUNT(Session s, PacketRead r)
		{
			Official o = OfficialOf(s);
			ChampMember mine = o == null ? new ChampMember() : o.members.First(m => m.accountID == s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_MATCH_COUNT, w =>
			{
				w.Serialize(mine.win);
				w.Serialize(mine.draw);
				w.Serialize(mine.lose);
			});
		}

		/// <summary>
		/// R_CHAMP_PRELIMINARY_Q_JOIN: the account joins the tryout queue and is paired at once
		/// (see StartTryoutMatch).
		/// </summary>
		public static void R_CHAMP_PRELIMINARY_Q_JOIN(Session s, PacketRead r)
		{
			Official o = OfficialOf(s);
			ChampMember opponent = o == null ? null : TryoutOpponent(s, o);
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_Q_JOIN, opponent == null ? (ReturnCode)E_NO_MATCH : ReturnCode.S_SUCCESS);
			if (opponent != null)
				StartTryoutMatch(s, o, opponent);
		}

		public static void R_CHAMP_PRELIMINARY_MATCH_CONTINUE(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_MATCH_CONTINUE, (ReturnCode)E_NO_MATCH);
		}
		#endregion
	}
}
