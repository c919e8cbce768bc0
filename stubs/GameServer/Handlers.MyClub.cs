// Stand-in for the game server: the club, its cards and lineup, card growth, staff, equipment, scouting and trades.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_MYCLUB_EXISTS = 10302;
		const ushort E_NO_SUCH_CARD = 10303;
		const ushort E_NO_SUCH_ITEM = 10304;

		const short EXTEND_STEP = 10;			// slots added by an inventory or farm extension
		const int EXPUP_EXP = 100;				// exp one EXPUP adds, paid 1 TP per exp
		const int SKILL_LEVELUP_SP = 10;
		const int CARD_TO_TP = 100;				// TP a card turned in gives
		const int CARD_TO_SP = 10;				// SP a card turned in gives
		const int TRADE_CARDS = 3;				// cards a trade takes
		const int TRADE_RETRIES = 3;
		const long SCOUT_SLOT_COST = 1000;		// gold to open a scout slot
		const long SCOUT_RECRUIT_COST = 5000;	// gold to sign the slot's card
		const long STAFF_COST = 1000;			// gold a staff grade costs
		const int STAFF_DAYS = 7;				// days a staff contract runs

		#region Club
		/// <summary>
		/// R_MYCLUB_CREATE(byte team group): the club is made once, with the cards and lineup of
		/// the group's team and its bench cards in the inventory (accounts.json "teams").
		/// </summary>
		public static void R_MYCLUB_CREATE(Session s, PacketRead r)
		{
			byte group = r.ReadByte();
			Account a = s.account;
			if (a.myClubCreated)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CREATE, (ReturnCode)E_MYCLUB_EXISTS);
				return;
			}
			a.myClubCreated = true;
			a.myClubGroupTID = group;
			Team team = s.owner.accounts.teams.FirstOrDefault(t => t.groupTID == group) ?? s.owner.accounts.teams.FirstOrDefault();
			if (team != null)
			{
				foreach (int[] row in team.lineup)
				{
					Card card = NewCard(a, row[0]);
					card.place = "Lineup";
					card.position = (byte)row[1];
					card.lineupIndex = (byte)row[2];
				}
				foreach (int tid in team.bench)
					NewCard(a, tid);
			}
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CREATE, w => w.Serialize(group));
		}

		/// <summary>
		/// GProtocol.OnRecv_A_MYCLUB_INFO: team group, points, inventory and storage size, versus
		/// ranks, equipped patch/uniform, then the cards, the lineup (slot order), storage and staff.
		/// A club not made yet answers E_MYCLUB_NEED_CREATE.
		/// </summary>
		public static void R_MYCLUB_INFO(Session s, PacketRead r)
		{
			Account a = s.account;
			if (!a.myClubCreated)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_INFO, ReturnCode.E_MYCLUB_NEED_CREATE);
				return;
			}
			List<Card> lineup = ClubLineup(a);
			List<Card> storage = a.cards.Where(c => c.place == "Storage").ToList();
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_INFO, w =>
			{
				w.Serialize((byte)a.myClubGroupTID);
				w.Serialize(a.myClubTP);
				w.Serialize(a.myClubSP);
				w.Serialize(a.invenMax);
				w.Serialize(a.storageMax);
				w.Serialize(VersusRank(s, a));
				w.Serialize(VersusRank(s, a));
				w.Serialize(a.patchUID);
				w.Serialize(a.uniformUID);
				w.Serialize((short)a.cards.Count);
				foreach (Card c in a.cards)
				{
					w.Serialize(c.uid);
					w.Serialize(c.tid);
					w.Serialize(c.position);
					w.Serialize((byte)(c.locked ? 1 : 0));
					w.Serialize(c.exp);
					w.Serialize(c.trainingCount);
					w.Serialize(c.condition);
					w.Serialize(c.conditionAdd);
					w.Serialize(c.useStamina);
					w.Serialize(c.fatigue);
					w.Serialize(0.0);
					WriteTraining(w, c);
					WriteSkills(w, c);
				}
				w.Serialize((byte)lineup.Count);
				foreach (Card c in lineup)
				{
					w.Serialize(c.uid);
					w.Serialize(c.position);
					w.Serialize(c.lineupIndex);
				}
				w.Serialize((byte)storage.Count);
				foreach (Card c in storage)
					w.Serialize(c.uid);
				w.Serialize((byte)a.staff.Count);
				foreach (Staff st in a.staff)
				{
					w.Serialize(st.type);
					w.Serialize(st.tid);
					w.Serialize(st.grade);
					w.Serialize(st.applied);
				}
			});
		}

		/// <summary>
		/// R_MYCLUB_FARM_EXTEND / R_MYCLUB_INVENTORY_EXTEND(short current size): EXTEND_STEP more
		/// slots. Answer: account, currency type, gold, cash, the new size.
		/// </summary>
		public static void R_MYCLUB_FARM_EXTEND(Session s, PacketRead r)
		{
			r.ReadInt16();
			Account a = s.account;
			a.storageMax += EXTEND_STEP;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_FARM_EXTEND, w =>
			{
				WriteAccountMoney(w, a);
				w.Serialize(a.storageMax);
			});
		}

		public static void R_MYCLUB_INVENTORY_EXTEND(Session s, PacketRead r)
		{
			r.ReadInt16();
			Account a = s.account;
			a.invenMax += EXTEND_STEP;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_INVENTORY_EXTEND, w =>
			{
				WriteAccountMoney(w, a);
				w.Serialize(a.invenMax);
			});
		}

		/// <summary>
		/// Account ID, currency type, gold, cash: the money block of the club answers.
		/// </summary>
		static void WriteAccountMoney(PacketWriter w, Account a)
		{
			w.Serialize(a.accountID);
			w.Serialize((int)MoneyType.Gold);
			w.Serialize(a.gold);
			w.Serialize(a.cash);
		}
		#endregion

		#region Lineup
		/// <summary>
		/// R_MYCLUB_FARM_REGIST(byte count, card UIDs): inventory cards go to the farm (storage).
		/// The answer lists the cards moved.
		/// </summary>
		public static void R_MYCLUB_FARM_REGIST(Session s, PacketRead r)
		{
			List<int> moved = MoveCards(s.account, ReadIDs(r), "Inven", "Storage");
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST, w => WriteIDs(w, moved));
		}

		public static void R_MYCLUB_FARM_REGIST_CANCEL(Session s, PacketRead r)
		{
			List<int> moved = MoveCards(s.account, ReadIDs(r), "Storage", "Inven");
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST_CANCEL, w => WriteIDs(w, moved));
		}

		/// <summary>
		/// R_MYCLUB_FARM_CHANGE(cards to the farm, cards back from it): both lists moved.
		/// </summary>
		public static void R_MYCLUB_FARM_CHANGE(Session s, PacketRead r)
		{
			List<int> regist = ReadIDs(r);
			List<int> cancel = ReadIDs(r);
			List<int> registed = MoveCards(s.account, regist, "Inven", "Storage");
			List<int> canceled = MoveCards(s.account, cancel, "Storage", "Inven");
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_FARM_CHANGE, w =>
			{
				WriteIDs(w, registed);
				WriteIDs(w, canceled);
			});
		}

		static List<int> ReadIDs(PacketRead r)
		{
			int count = r.ReadByte();
			List<int> ids = new List<int>();
			for (int i = 0; i < count; i++)
				ids.Add(r.ReadInt32());
			return ids;
		}

		static List<int> MoveCards(Account a, List<int> uids, string from, string to)
		{
			List<int> moved = new List<int>();
			foreach (int uid in uids)
			{
				Card c = FindCard(a, uid);
				if (c == null || c.place != from)
					continue;
				c.place = to;
				moved.Add(uid);
			}
			return moved;
		}

		/// <summary>
		/// R_MYCLUB_LINEUP_SWAP(src UID, dst UID): two lineup cards trade slot and position. The
		/// answer gives each card with its new slot and position.
		/// </summary>
		public static void R_MYCLUB_LINEUP_SWAP(Session s, PacketRead r)
		{
			Card src = FindCard(s.account, r.ReadInt32());
			Card dst = FindCard(s.account, r.ReadInt32());
			if (src == null || dst == null || !src.inLineup || !dst.inLineup)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			TakeSlot(src, dst);
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP, w =>
			{
				WriteSlot(w, src);
				WriteSlot(w, dst);
			});
		}

		/// <summary>
		/// R_MYCLUB_LINEUP_REGIST_FROM_INVEN(inventory UID, lineup UID): the inventory card takes
		/// the lineup card's slot and position, the lineup card goes to the inventory.
		/// </summary>
		public static void R_MYCLUB_LINEUP_REGIST_FROM_INVEN(Session s, PacketRead r)
		{
			RegistToLineup(s, r, "Inven", PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_INVEN);
		}

		public static void R_MYCLUB_LINEUP_REGIST_FROM_FARM(Session s, PacketRead r)
		{
			RegistToLineup(s, r, "Storage", PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_FARM);
		}

		static void RegistToLineup(Session s, PacketRead r, string from, PROTOCOL_TYPE answer)
		{
			Card card = FindCard(s.account, r.ReadInt32());
			Card lineup = FindCard(s.account, r.ReadInt32());
			if (card == null || lineup == null || card.place != from || !lineup.inLineup)
			{
				s.Answer(answer, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			card.place = "Lineup";
			lineup.place = from;
			card.lineupIndex = lineup.lineupIndex;
			card.position = lineup.position;
			s.Answer(answer, w =>
			{
				WriteSlot(w, card);
				w.Serialize(lineup.uid);
			});
		}

		/// <summary>
		/// R_MYCLUB_POSITION_SWAP(src UID, dst UID): two lineup cards trade positions only.
		/// </summary>
		public static void R_MYCLUB_POSITION_SWAP(Session s, PacketRead r)
		{
			Card src = FindCard(s.account, r.ReadInt32());
			Card dst = FindCard(s.account, r.ReadInt32());
			if (src == null || dst == null || !src.inLineup || !dst.inLineup)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			byte position = src.position;
			src.position = dst.position;
			dst.position = position;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP, w =>
			{
				WriteSlot(w, src);
				WriteSlot(w, dst);
			});
		}

		/// <summary>
		/// R_MYCLUB_LINEUP_AUTOSETTING(lineup: UID, slot, position each; farm UIDs): the lineup and
		/// the farm become exactly these, every other card goes to the inventory.
		/// </summary>
		public static void R_MYCLUB_LINEUP_AUTOSETTING(Session s, PacketRead r)
		{
			Account a = s.account;
			List<Card> lineup = new List<Card>();
			int count = r.ReadByte();
			for (int i = 0; i < count; i++)
			{
				Card c = FindCard(a, r.ReadInt32());
				byte index = r.ReadByte();
				byte position = r.ReadByte();
				if (c == null)
					continue;
				c.lineupIndex = index;
				c.position = position;
				lineup.Add(c);
			}
			List<Card> storage = ReadIDs(r).Select(uid => FindCard(a, uid)).Where(c => c != null).ToList();
			foreach (Card c in a.cards)
				c.place = "Inven";
			foreach (Card c in lineup)
				c.place = "Lineup";
			foreach (Card c in storage)
				c.place = "Storage";
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_LINEUP_AUTOSETTING, w =>
			{
				w.Serialize((byte)lineup.Count);
				foreach (Card c in lineup)
				{
					w.Serialize(c.uid);
					w.Serialize(c.lineupIndex);
					w.Serialize(c.position);
				}
				w.Serialize((byte)storage.Count);
				foreach (Card c in storage)
					w.Serialize(c.uid);
			});
		}

		static void TakeSlot(Card a, Card b)
		{
			byte index = a.lineupIndex;
			byte position = a.position;
			a.lineupIndex = b.lineupIndex;
			a.position = b.position;
			b.lineupIndex = index;
			b.position = position;
		}

		static void WriteSlot(PacketWriter w, Card c)
		{
			w.Serialize(c.uid);
			w.Serialize(c.lineupIndex);
			w.Serialize(c.position);
		}
		#endregion

		#region Staff & Equipment
		/// <summary>
		/// R_MYCLUB_HEADCOACH_RECRUIT(byte new, int cost): the cost in gold buys the head coach
		/// (a new one takes the next TID). Answer: type, slot, TID, grade, applied, the money block.
		/// </summary>
		public static void R_MYCLUB_HEADCOACH_RECRUIT(Session s, PacketRead r)
		{
			bool isNew = r.ReadByte() != 0;
			int cost = r.ReadInt32();
			Account a = s.account;
			if (!Pay(a, "Gold", cost))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_HEADCOACH_RECRUIT, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			Staff coach = Recruit(a, 0, 1, isNew);
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_HEADCOACH_RECRUIT, w =>
			{
				w.Serialize(coach.type);
				w.Serialize((byte)0);
				w.Serialize(coach.tid);
				w.Serialize(coach.grade);
				w.Serialize(coach.applied);
				WriteAccountMoney(w, a);
			});
		}

		/// <summary>
		/// R_MYCLUB_STAFF_RECRUIT(byte type, byte grade): the staff of that type at that grade, for
		/// STAFF_COST gold a grade; its TID is type x 10 + grade (the client's MyClubStaffConst
		/// table).
		/// </summary>
		public static void R_MYCLUB_STAFF_RECRUIT(Session s, PacketRead r)
		{
			byte type = r.ReadByte();
			byte grade = r.ReadByte();
			Account a = s.account;
			if (!Pay(a, "Gold", STAFF_COST * Math.Max((byte)1, grade)))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_STAFF_RECRUIT, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			Staff staff = Recruit(a, type, grade, true);
			staff.tid = type * 10 + staff.grade;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_STAFF_RECRUIT, w =>
			{
				w.Serialize(staff.type);
				w.Serialize(staff.tid);
				w.Serialize(staff.grade);
				w.Serialize(staff.applied);
				WriteAccountMoney(w, a);
			});
		}

		/// <summary>
		/// The staff of a type; a new recruit takes the next TID, its contract from now.
		/// </summary>
		static Staff Recruit(Account a, byte type, byte grade, bool isNew)
		{
			Staff staff = a.staff.FirstOrDefault(x => x.type == type);
			if (staff == null)
			{
				staff = new Staff { type = type };
				a.staff.Add(staff);
			}
			if (isNew || staff.tid == 0)
				staff.tid++;
			staff.grade = Math.Max((byte)1, grade);
			staff.expire = DateTime.Now.AddDays(STAFF_DAYS);
			return staff;
		}

		/// <summary>
		/// R_MYCLUB_PATCH_EQUIP / R_MYCLUB_UNIFORM_EQUIP(int item UID): an owned item is worn.
		/// Answer: item UID, TID, serial, expired, refinery level, no item used up, 0.
		/// </summary>
		public static void R_MYCLUB_PATCH_EQUIP(Session s, PacketRead r)
		{
			Equip(s, r, PROTOCOL_TYPE.A_MYCLUB_PATCH_EQUIP, uid => s.account.patchUID = uid);
		}

		public static void R_MYCLUB_UNIFORM_EQUIP(Session s, PacketRead r)
		{
			Equip(s, r, PROTOCOL_TYPE.A_MYCLUB_UNIFORM_EQUIP, uid => s.account.uniformUID = uid);
		}

		static void Equip(Session s, PacketRead r, PROTOCOL_TYPE answer, Action<int> wear)
		{
			int uid = r.ReadInt32();
			Item item = s.account.items.FirstOrDefault(x => x.uid == uid);
			if (item == null)
			{
				s.Answer(answer, (ReturnCode)E_NO_SUCH_ITEM);
				return;
			}
			wear(uid);
			s.Answer(answer, w =>
			{
				w.Serialize(item.uid);
				w.Serialize(item.tid);
				w.Serialize(item.uid);
				w.Serialize((byte)0);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// R_MYCLUB_PATCH_UNEQUIP / R_MYCLUB_UNIFORM_UNEQUIP: taken off; the item stays owned.
		/// </summary>
		public static void R_MYCLUB_PATCH_UNEQUIP(Session s, PacketRead r)
		{
			int uid = s.account.patchUID;
			s.account.patchUID = 0;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_PATCH_UNEQUIP, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(uid);
			});
		}

		public static void R_MYCLUB_UNIFORM_UNEQUIP(Session s, PacketRead r)
		{
			int uid = s.account.uniformUID;
			s.account.uniformUID = 0;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_UNIFORM_UNEQUIP, w =>
			{
				w.Serialize((byte)0);
				w.Serialize(uid);
			});
		}
		#endregion

		#region Card Growth
		/// <summary>
		/// R_MYCLUB_CARD_EXPUP(card UID): EXPUP_EXP exp for as much TP (less when TP runs short).
		/// Answer: card, its total exp, TP used, TP left.
		/// </summary>
		public static void R_MYCLUB_CARD_EXPUP(Session s, PacketRead r)
		{
			Account a = s.account;
			Card c = FindCard(a, r.ReadInt32());
			if (c == null)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			int use = (int)Math.Min(EXPUP_EXP, a.myClubTP);
			if (use <= 0)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			a.myClubTP -= use;
			c.exp += use;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP, w =>
			{
				w.Serialize(c.uid);
				w.Serialize(c.exp);
				w.Serialize(use);
				w.Serialize(a.myClubTP);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_TRAINING(card UID, byte type, byte stat, byte detail stat): the exp
		/// gathered is spent on one point of the detail stat. Answer: type, card, detail stat,
		/// trainings done, the stat's points, TP, upgrade gauge and level, gold, cash.
		/// </summary>
		public static void R_MYCLUB_CARD_TRAINING(Session s, PacketRead r)
		{
			Account a = s.account;
			Card c = FindCard(a, r.ReadInt32());
			byte type = r.ReadByte();
			r.ReadByte();
			byte detail = r.ReadByte();
			if (c == null || detail >= c.training.Length)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_TRAINING, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			c.training[detail]++;
			c.trainingCount++;
			c.exp = 0;
			MissionProgress(a, MISSION_TRAIN, 1);
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_TRAINING, w =>
			{
				w.Serialize(type);
				w.Serialize(c.uid);
				w.Serialize(detail);
				w.Serialize(c.trainingCount);
				w.Serialize(c.training[detail]);
				w.Serialize(a.myClubTP);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_CHANGE_TRAINING(short count, card UIDs): the cards are turned in for TP.
		/// Answer: TP gained, TP held, the cards taken.
		/// </summary>
		public static void R_MYCLUB_CARD_CHANGE_TRAINING(Session s, PacketRead r)
		{
			Account a = s.account;
			List<Card> cards = TurnIn(a, r);
			int gain = cards.Sum(c => CARD_TO_TP + c.exp);
			a.myClubTP += gain;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_TRAINING, w =>
			{
				w.Serialize(gain);
				w.Serialize(a.myClubTP);
				WriteShortIDs(w, cards);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_CHANGE_SKILLPOINT(short count, card UIDs): the cards are turned in for SP.
		/// Answer: SP gained, bonus SP, SP held, the cards taken.
		/// </summary>
		public static void R_MYCLUB_CARD_CHANGE_SKILLPOINT(Session s, PacketRead r)
		{
			Account a = s.account;
			List<Card> cards = TurnIn(a, r);
			int gain = cards.Count * CARD_TO_SP;
			a.myClubSP += gain;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_SKILLPOINT, w =>
			{
				w.Serialize(gain);
				w.Serialize(0);
				w.Serialize(a.myClubSP);
				WriteShortIDs(w, cards);
			});
		}

		/// <summary>
		/// Reads short count + card UIDs and removes those that are unlocked and not in the lineup.
		/// </summary>
		static List<Card> TurnIn(Account a, PacketRead r)
		{
			int count = r.ReadInt16();
			List<Card> cards = new List<Card>();
			for (int i = 0; i < count; i++)
			{
				Card c = FindCard(a, r.ReadInt32());
				if (c != null && !c.locked && !c.inLineup)
					cards.Add(c);
			}
			foreach (Card c in cards)
				a.cards.Remove(c);
			return cards;
		}

		static void WriteShortIDs(PacketWriter w, List<Card> cards)
		{
			w.Serialize((short)cards.Count);
			foreach (Card c in cards)
				w.Serialize(c.uid);
		}

		/// <summary>
		/// R_MYCLUB_CARD_SKILL_LEVELUP(card UID, byte slot): SKILL_LEVELUP_SP raises the slot's
		/// skill to its next level (the client's MyClubPlayerSkillList, column 6); a skill at its
		/// last level stays. Answer: card, slot, skill, 0, SP used, success, next skill, gold, cash,
		/// SP left.
		/// </summary>
		public static void R_MYCLUB_CARD_SKILL_LEVELUP(Session s, PacketRead r)
		{
			Account a = s.account;
			Card c = FindCard(a, r.ReadInt32());
			byte slot = r.ReadByte();
			if (c == null || slot >= c.skills.Length)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			if (a.myClubSP < SKILL_LEVELUP_SP)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			int skill = c.skills[slot];
			int[] row = Tables.Rows("MyClubPlayerSkillList").FirstOrDefault(x => x[0] == skill);
			int next = row == null ? 0 : row[6];
			if (next == 0)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			a.myClubSP -= SKILL_LEVELUP_SP;
			c.skills[slot] = next;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP, w =>
			{
				w.Serialize(c.uid);
				w.Serialize(slot);
				w.Serialize(skill);
				w.Serialize(0);
				w.Serialize(SKILL_LEVELUP_SP);
				w.Serialize((byte)1);
				w.Serialize(c.skills[slot]);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.myClubSP);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_UPGRADE(card UID, byte type): the card starts its training over, keeping
		/// its skills. Answer: card, TID, condition, skills, board popup, event, gold, cash.
		/// </summary>
		public static void R_MYCLUB_CARD_UPGRADE(Session s, PacketRead r)
		{
			Account a = s.account;
			Card c = FindCard(a, r.ReadInt32());
			r.ReadByte();
			if (c == null)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_UPGRADE, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			c.exp = 0;
			c.trainingCount = 0;
			c.training = new int[21];
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_UPGRADE, w =>
			{
				w.Serialize(c.uid);
				w.Serialize(c.tid);
				w.Serialize(c.condition);
				w.Serialize((byte)c.skills.Length);
				for (int i = 0; i < c.skills.Length; i++)
				{
					w.Serialize((byte)i);
					w.Serialize(c.skills[i]);
				}
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_LOCK(byte lock, byte count, card UIDs).
		/// </summary>
		public static void R_MYCLUB_CARD_LOCK(Session s, PacketRead r)
		{
			byte isLock = r.ReadByte();
			List<Card> cards = ReadIDs(r).Select(uid => FindCard(s.account, uid)).Where(c => c != null).ToList();
			foreach (Card c in cards)
				c.locked = isLock == 1;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_LOCK, w =>
			{
				w.Serialize(isLock);
				w.Serialize((byte)cards.Count);
				foreach (Card c in cards)
					w.Serialize(c.uid);
			});
		}

		/// <summary>
		/// R_MYCLUB_CARD_CONDITION_RECOVERY(item UID, item count, byte condition, byte count, card
		/// UIDs): the items are used up and each card's condition is raised to that.
		/// </summary>
		public static void R_MYCLUB_CARD_CONDITION_RECOVERY(Session s, PacketRead r)
		{
			Account a = s.account;
			int itemUID = r.ReadInt32();
			int itemCount = r.ReadInt32();
			byte condition = r.ReadByte();
			List<Card> cards = ReadIDs(r).Select(uid => FindCard(a, uid)).Where(c => c != null).ToList();
			Item item = a.items.FirstOrDefault(x => x.uid == itemUID);
			if (item == null || item.count < itemCount)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_CONDITION_RECOVERY, (ReturnCode)E_NO_SUCH_ITEM);
				return;
			}
			UseItem(a, item, itemCount);
			foreach (Card c in cards)
				c.conditionAdd = condition;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_CARD_CONDITION_RECOVERY, w =>
			{
				w.Serialize(itemUID);
				w.Serialize(itemCount);
				w.Serialize(condition);
				w.Serialize((byte)cards.Count);
				foreach (Card c in cards)
				{
					w.Serialize(c.uid);
					w.Serialize(c.conditionAdd);
				}
				w.Serialize(item.count);
			});
		}
		#endregion

		#region Trade
		/// <summary>
		/// GProtocol.OnRecv_A_MYCLUB_COMBINATE_INFO: trades per day, trades pending, retries left,
		/// the card TID the pending trade offers (0: none; the reader keeps it as the trade result).
		/// </summary>
		public static void R_MYCLUB_COMBINATE_INFO(Session s, PacketRead r)
		{
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_INFO, w =>
			{
				w.Serialize((byte)1);
				w.Serialize((byte)(a.tradeCardTID != 0 ? 1 : 0));
				w.Serialize((byte)a.tradeRetries);
				w.Serialize(a.tradeCardTID);
			});
		}

		/// <summary>
		/// R_MYCLUB_COMBINATE(byte count, card UIDs, byte trade option): the option's price
		/// (MyClubTradeOption) is paid, the cards are given up and a card of the pool that meets the
		/// option is offered (its TID answered); RETRY offers another, RECRUIT signs it.
		/// </summary>
		public static void R_MYCLUB_COMBINATE(Session s, PacketRead r)
		{
			Account a = s.account;
			List<int> uids = ReadIDs(r);
			int option = r.ReadByte();
			List<Card> cards = uids.Select(uid => FindCard(a, uid)).Where(c => c != null && !c.locked && !c.inLineup).ToList();
			List<int> given = cards.Select(c => c.tid).ToList();
			int offer = TradeCard(s, option, given, given.Sum() + a.nextUID);
			if (cards.Count != uids.Count || cards.Count == 0 || offer == 0)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			int[] price = Tables.Rows("MyClubTradeOption").FirstOrDefault(x => x[0] == option);
			if (price != null && !Pay(a, ((MoneyType)price[3]).ToString(), price[4]))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			foreach (Card c in cards)
				a.cards.Remove(c);
			a.tradeOption = option;
			a.tradeGiven = given;
			a.tradeRetries = TRADE_RETRIES;
			a.tradeCardTID = offer;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE, w =>
			{
				w.Serialize((byte)cards.Count);
				foreach (Card c in cards)
					w.Serialize(c.uid);
				w.Serialize((byte)a.tradeRetries);
				w.Serialize((byte)0);
				w.Serialize(a.tradeCardTID);
				w.Serialize(TRADE_CARDS);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}

		/// <summary>
		/// R_MYCLUB_COMBINATE_RETRY: another card that meets the trade's option, for the retry price
		/// of MyClubCommonDefine (ReTradeCost money, ReTradeValue).
		/// </summary>
		public static void R_MYCLUB_COMBINATE_RETRY(Session s, PacketRead r)
		{
			Account a = s.account;
			if (a.tradeCardTID == 0 || a.tradeRetries <= 0)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			int[] define = Tables.Rows("MyClubCommonDefine").FirstOrDefault();
			if (define != null && !Pay(a, ((MoneyType)define[(int)MyClubCommonDefineData.ReTradeCost]).ToString(), define[(int)MyClubCommonDefineData.ReTradeValue]))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			a.tradeRetries--;
			a.tradeCardTID = TradeCard(s, a.tradeOption, a.tradeGiven, a.tradeCardTID + a.tradeRetries + 1);
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY, w =>
			{
				w.Serialize(a.tradeCardTID);
				w.Serialize((byte)a.tradeRetries);
				w.Serialize(TRADE_CARDS);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}

		public static void R_MYCLUB_COMBINATE_RECRUIT(Session s, PacketRead r)
		{
			Account a = s.account;
			if (a.tradeCardTID == 0)
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RECRUIT, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			Card c = NewCard(a, a.tradeCardTID);
			a.tradeCardTID = 0;
			a.tradeRetries = 0;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RECRUIT, w =>
			{
				w.Serialize(c.uid);
				w.Serialize(c.tid);
				w.Serialize(c.condition);
				WriteSkills(w, c);
			});
		}
		#endregion

		#region Scout
		/// <summary>
		/// GProtocol.OnRecv_A_MYCLUB_SCOUT_INFO: scouting resets at midnight; each open slot with
		/// its expiry, signed flag, money type and the price of its card.
		/// </summary>
		public static void R_MYCLUB_SCOUT_INFO(Session s, PacketRead r)
		{
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_INFO, w =>
			{
				w.Serialize(SecondsToMidnight());
				w.Serialize((byte)a.scoutBought.Count);
				w.Serialize((byte)a.scoutSlots.Count);
				foreach (int slot in a.scoutSlots)
				{
					w.Serialize((byte)slot);
					w.Serialize(SecondsToMidnight());
					w.Serialize((byte)(a.scoutBought.Contains(slot) ? 1 : 0));
					w.Serialize((byte)MoneyType.Gold);
					w.Serialize(SCOUT_RECRUIT_COST);
				}
			});
		}

		/// <summary>
		/// R_MYCLUB_SCOUT_SLOTEXTEND(byte slot): SCOUT_SLOT_COST gold opens the slot until midnight.
		/// </summary>
		public static void R_MYCLUB_SCOUT_SLOTEXTEND(Session s, PacketRead r)
		{
			byte slot = r.ReadByte();
			Account a = s.account;
			if (!a.scoutSlots.Contains(slot) && !Pay(a, "Gold", SCOUT_SLOT_COST))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_SLOTEXTEND, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			AddOnce(a.scoutSlots, slot);
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_SLOTEXTEND, w =>
			{
				w.Serialize(slot);
				w.Serialize(SecondsToMidnight());
				w.Serialize((byte)MoneyType.Gold);
				w.Serialize(SCOUT_RECRUIT_COST);
				w.Serialize((int)a.gold);
				w.Serialize((int)a.cash);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}

		/// <summary>
		/// R_MYCLUB_SCOUT_RECRUIT(byte slot): the slot's card of the day is signed for
		/// SCOUT_RECRUIT_COST gold. Answer: slot, card, TID, condition, skills, trade type,
		/// contracts left, gold, cash.
		/// </summary>
		public static void R_MYCLUB_SCOUT_RECRUIT(Session s, PacketRead r)
		{
			byte slot = r.ReadByte();
			Account a = s.account;
			if (!a.scoutSlots.Contains(slot) || a.scoutBought.Contains(slot))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			if (!Pay(a, "Gold", SCOUT_RECRUIT_COST))
			{
				s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			a.scoutBought.Add(slot);
			Card c = NewCard(a, PoolCard(s, slot + DateTime.Today.DayOfYear));
			s.Answer(PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT, w =>
			{
				w.Serialize(slot);
				w.Serialize(c.uid);
				w.Serialize(c.tid);
				w.Serialize(c.condition);
				WriteSkills(w, c);
				w.Serialize(0);
				w.Serialize(a.scoutSlots.Count - a.scoutBought.Count);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
			});
		}
		#endregion

		#region Cards
		static Card FindCard(Account a, int uid)
		{
			return a.cards.FirstOrDefault(c => c.uid == uid);
		}

		// Level 1 skills of the client's MyClubPlayerSkillList table that rise further.
		static readonly int[] FIRST_SKILLS = { 1, 11 };

		/// <summary>
		/// A new card of that TID in the club's inventory, with one level 1 skill picked by its TID.
		/// </summary>
		static Card NewCard(Account a, int tid)
		{
			Card c = new Card { uid = a.nextUID++, tid = tid };
			c.skills[0] = FIRST_SKILLS[Math.Abs(tid) % FIRST_SKILLS.Length];
			a.cards.Add(c);
			return c;
		}

		/// <summary>
		/// A card TID of the teams the server knows, picked by the seed.
		/// </summary>
		static int PoolCard(Session s, int seed, Func<int, bool> meets = null)
		{
			List<int> pool = s.owner.accounts.teams.SelectMany(t => t.lineup.Select(row => row[0])).Where(tid => meets == null || meets(tid)).ToList();
			return pool.Count == 0 ? 0 : pool[Math.Abs(seed) % pool.Count];
		}

		/// <summary>
		/// A card of the pool that meets the trade option (MyClubTradeOption TID) against the
		/// given-up cards (TBL/Player columns): 1 the position, 2 the team or 3 the year of one of
		/// them, 4 a higher overall than each, 5 a special tendency; 0 when none does.
		/// </summary>
		static int TradeCard(Session s, int option, List<int> given, int seed)
		{
			List<int[]> players = Tables.Rows("Player");
			Func<int, int[]> card = tid => players.FirstOrDefault(x => x[0] == tid) ?? new int[11];
			List<int[]> sources = given.Select(card).ToList();
			List<int> special = Tables.Rows("PlayerDefineTendency").Where(x => x[3] > 0).Select(x => x[0]).ToList();
			return PoolCard(s, seed, tid =>
			{
				int[] c = card(tid);
				switch (option)
				{
				case 1: return sources.Any(g => g[7] == c[7]);
				case 2: return sources.Any(g => g[4] == c[4]);
				case 3: return sources.Any(g => g[3] == c[3]);
				case 4: return sources.All(g => g[9] < c[9]);
				case 5: return special.Contains(c[10]);
				}
				return true;
			});
		}

		/// <summary>
		/// The 21 trained stat points, one byte each.
		/// </summary>
		static void WriteTraining(PacketWriter w, Card c)
		{
			for (int i = 0; i < 21; i++)
				w.Serialize((byte)(i < c.training.Length ? c.training[i] : 0));
		}

		static void WriteSkills(PacketWriter w, Card c)
		{
			for (int i = 0; i < 3; i++)
				w.Serialize(i < c.skills.Length ? c.skills[i] : 0);
		}

		/// <summary>
		/// Uses up count of an item stack; an emptied stack is removed.
		/// </summary>
		static void UseItem(Account a, Item item, int count)
		{
			item.count -= count;
			if (item.count <= 0)
				a.items.Remove(item);
		}
		#endregion
	}
}
